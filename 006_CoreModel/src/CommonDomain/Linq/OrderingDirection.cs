namespace System.Linq
{
    /// <summary>
    /// Asc is 0 and Desc is 1, so an unset value sorts ascending.
    /// </summary>
    [System.Serializable]
    public enum OrderingDirection
    {
        /// <summary>
        /// Ascending sort direction.
        /// </summary>
        Asc,

        /// <summary>
        /// Descending sort direction.
        /// </summary>
        Desc
    }
}
