namespace Zallanex.OFS.OFSC.Win32.Enums
{
    /// <summary>
    /// The TooltipIcon enum.
    /// </summary>
    public enum TooltipIcon
    {
        /// <summary>
        /// These values pass unchanged as the icon argument of TTM_SETTITLE.
        /// </summary>
        None = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }


    /// <summary>
    /// The BalloonAlignment enum.
    /// </summary>
    public enum BalloonAlignment
    {
        /// <summary>
        /// Implicit values 0 to 7; each one has its own case in SetBalloonPosition.
        /// </summary>
        TopLeft,
        TopMiddle,
        TopRight,
        LeftMiddle,
        RightMiddle,
        BottomLeft,
        BottomMiddle,
        BottomRight
    }

    /// <summary>
    /// The BalloonPosition enum.
    /// </summary>
    public enum BalloonPosition
    {
        Absolute,
        Track
    }

}
