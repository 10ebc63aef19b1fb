/*
 * Declares one parameterless Update method that implementers run to refresh their status when
 * asked.
 */
#region includes


using Zallanex.OFS.OFSC.Components;
using Zallanex.OFS.OFSC.Core.Enums;
using System.Windows.Forms;
using Zallanex.OFS.OFSC.Services.Resource;
using Zallanex.OFS.OFSC.Properties;

#endregion

namespace Zallanex.OFS.OFSC.Core
{
    public interface IStatusUpdate
    {
        void Update();
    }



}
