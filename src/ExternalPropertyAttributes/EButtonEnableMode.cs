namespace ExternalPropertyAttributes
{
    /// <summary>
    /// Specify if the button is enabled when the application is running, when the editor is not playing or both.
    /// </summary>
    public enum EButtonEnableMode
    {
        /// <summary>
        /// Enable the button always.
        /// </summary>
        Always = 0,
        
        /// <summary>
        /// Enable the button when the editor is not playing.
        /// </summary>
        Editor = 1,
        
        /// <summary>
        /// Enable the button when the application is playing.
        /// </summary>
        Playmode = 2
    }
}
