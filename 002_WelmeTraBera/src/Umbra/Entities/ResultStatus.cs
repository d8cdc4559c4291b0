namespace WelmeTra.Bera.Umbra.Entities
{
    /// <summary>
    /// The result status
    /// </summary>
    public enum ResultStatus
    {
        /// <summary>
        /// Result has not been finished yet.
        /// </summary>
        Pending,
        Finished
    }
}
