namespace Client.Service.StaticService
{
    /// <summary>
    /// Where the client is: the login view, the float window after login, and the other views that check it.
    /// </summary>
    public enum CurrentViewProcess
    {
        Login,
        FloatWindow,
        MainWindow,
        NoDockWindow,
        Preceding,
        Wpf,
        DownLoad
    }
}
