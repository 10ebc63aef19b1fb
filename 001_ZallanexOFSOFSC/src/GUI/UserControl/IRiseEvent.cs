/*
 * Declares riseEvent, a parameterless void delegate type for simple notifications.
 */
namespace Zallanex.OFS.OFSC.GUI.UserControl
{
    public delegate void riseEvent();
}
