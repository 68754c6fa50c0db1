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
        /// Header inside the group at its top, the same as Top.
        /// </summary>
        INSIDE = Top,

        /// <summary>
        /// Header text centred at the top, the same as Top.
        /// </summary>
        Middle = Top,
        /// <summary>
        /// Upper position, the same as Top (the workday form names it so, and its neutral group header).
        /// </summary>
        Superior = Top,
        Neutral = Top,
        /// <summary>
        /// Header text centred at the top, the same as Top (the report screens name it so).
        /// </summary>
        Center = Top,

        /// <summary>
        /// Header across the whole top, the same as Top (the fingerprint control names it so).
        /// </summary>
        TopFull = Top,

        /// <summary>
        /// Header shown, at the top: the same as Top (the closure form names it so).
        /// </summary>
        On = Top,

        /// <summary>
        /// Header text centred at the top, the same as Top (the query form names it so).
        /// </summary>
        TopCenter = Top,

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
        Right,

        /// <summary>
        /// Bottom position, the same as Bottom.
        /// </summary>
        Down = Bottom,

        /// <summary>
        /// Top position, the same as Top.
        /// </summary>
        Up = Top,

        /// <summary>
        /// Left position inside the group, the same as Left.
        /// </summary>
        InsideLeft = Left,

        /// <summary>
        /// No header, the same as None (the card report names it so).
        /// </summary>
        Hidden = None,

        /// <summary>
        /// Top position, the same as Top (the report formula forms name it so).
        /// </summary>
        Normal = Top
    }
}
