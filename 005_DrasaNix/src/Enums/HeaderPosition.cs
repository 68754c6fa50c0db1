namespace DrasaNix.Enums
{
    /// <summary>
    /// Control header position.
    /// </summary>
    public enum HeaderPosition
    {
        /// <summary>
        /// Header is not visible.
        /// </summary>
        None, 

        /// <summary>
        /// Top postion.
        /// </summary>
        Top,

        /// <summary>
        /// Top position, the same as Top (the forms' designers name it so).
        /// </summary>
        LeftTop = Top,

        /// <summary>
        /// Bottom position. 
        /// </summary>
        Bottom, 
    
        /// <summary>
        /// Left position. 
        /// </summary>
        Left, 

        /// <summary>
        /// Right position. 
        /// </summary>
        Right
    }
}
