/*
 * Lists the two states a page can be in: open or closed.
 */
#region Includes


using System.Windows.Forms;


#endregion

namespace Zallanex.OFS.OFSC.Components
{
    public enum PageState
    { 
        OPEN,
        CLOSED,
    }
}
