namespace Client.Wpf.Shell
{
    /// <summary>
    /// The map App.InitAutoMapper registers when it initializes the static mapper; the client's own maps are created on first use.
    /// </summary>
    public class MapperModel1
    {
    }

    public class MapperModel2
    {
    }
}
