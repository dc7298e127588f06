namespace Client.EntityModels.Login
{
    public class PaletteModel
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string CoreColor { get; set; }
        public string CurrentName { get; set; }
        public bool IsChecked { get; set; }
        public bool IsCustom { get; set; }
    }
}
