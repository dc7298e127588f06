// Stand-in for Prism's region manager (Prism 6 is not served here): the client only receives it in a module constructor.
namespace Prism.Regions
{
    public interface IRegionManager
    {
    }

    public class RegionManager : IRegionManager
    {
    }
}
