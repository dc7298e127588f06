namespace Client.Service.StaticService
{
    /// <summary>
    /// The user's translate mode; its names are the tags of the translate-mode menu items.
    /// </summary>
    public enum TranslateMode
    {
        normalmode,
        exactmode
    }
}
