/*
 * Prism module that stores the region manager passed to its constructor; its Initialize body is
 * empty, so it registers no views.
 */
using Client.Modules.Components.Views;
using Prism.Commands;
using Prism.Modularity;
using Prism.Regions;

namespace Client.Modules.Components
{
    public class ComponentsModule : IModule
    {
        IRegionManager _regionManager;
        public ComponentsModule(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }
        public void Initialize()
        {

        }
    }
}
