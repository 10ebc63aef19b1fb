namespace Zallanex.Windows.Forms
{
    /// <summary>
    /// State of the controls based on the Rules applied
    /// </summary>
    public enum RuleState
    {
        /// <summary>
        /// Visible and enabled
        /// </summary>
        Enabled,

        /// <summary>
        /// Visible and Disabled
        /// </summary>
        Disabled
    }
}
