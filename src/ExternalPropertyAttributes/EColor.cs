namespace ExternalPropertyAttributes
{
    /// <summary>
    /// Specify most common colors. Used in some attributes to quickly change a value's color when drawn in the Inspector.
    /// </summary>
    public enum EColor
    {
        /// <summary>
        /// Use Unity's default color.
        /// </summary>
        Clear,
        
        /// <summary>
        /// Change the GUI color to white.
        /// </summary>
        White,
        
        /// <summary>
        /// Change the GUI color to black.
        /// </summary>
        Black,
        
        /// <summary>
        /// Change the GUI color to gray.
        /// </summary>
        Gray,
        
        /// <summary>
        /// Change the GUI color to red.
        /// </summary>
        Red,
        
        /// <summary>
        /// Change the GUI color to pink.
        /// </summary>
        Pink,
        
        /// <summary>
        /// Change the GUI color to orange.
        /// </summary>
        Orange,
        
        /// <summary>
        /// Change the GUI color to yellow.
        /// </summary>
        Yellow,
        
        /// <summary>
        /// Change the GUI color to green.
        /// </summary>
        Green,
        
        /// <summary>
        /// Change the GUI color to blue.
        /// </summary>
        Blue,
        
        /// <summary>
        /// Change the GUI color to indigo.
        /// </summary>
        Indigo,
        
        /// <summary>
        /// Change the GUI color to violet.
        /// </summary>
        Violet
    }
}
