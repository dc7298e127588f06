namespace Client.EntityModels.Login
{
    public class BrushModel
    {
        public int Index { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// 颜色值，如 #FF2F4272
        /// </summary>
        public string Value { get; set; }
    }
}
