namespace Core.Model
{
    /// <summary>
    /// Each value equals the country calling code, so (int)China is 86. No member is 0.
    /// </summary>
    public enum PhoneZoneCode
    {
        /// <summary>
        /// 中国
        /// </summary>
        China = 86,
        /// <summary>
        /// 韩国
        /// </summary>
        SouthKorea = 82
    }
}
