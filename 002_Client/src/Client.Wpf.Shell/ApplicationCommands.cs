namespace Client.ICommand
{
    /// <summary>
    /// The application-wide commands the container holds as one instance.
    /// </summary>
    public interface IApplicationCommands
    {
    }

    /// <summary>
    /// Registered in Bootstrapper with a container-controlled lifetime, so every resolve returns
    /// the same instance.
    /// </summary>
    public class ApplicationCommands : IApplicationCommands
    {
    }
}
