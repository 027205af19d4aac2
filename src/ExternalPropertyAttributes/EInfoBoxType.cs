namespace ExternalPropertyAttributes
{
    /// <summary>
    /// Specify which type of message to display (and the corresponding icon).
    /// </summary>
    public enum EInfoBoxType
    {
        /// <summary>
        /// Display an info icon.
        /// </summary>
        Normal = 0,
        
        /// <summary>
        /// Display a warning icon.
        /// </summary>
        Warning = 1,
        
        /// <summary>
        /// Display an error icon.
        /// </summary>
        Error = 2
    }
}
