namespace Client.EntityModels.Login
{
    public class VersionModel
    {
        public string UILanguage { get; set; }
        public bool EnabledAni { get; set; }
    }
}
