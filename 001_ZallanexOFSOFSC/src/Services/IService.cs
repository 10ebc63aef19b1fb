/*
 * Sets the lifecycle a service follows: initialize and unload calls, alongside Initialize and
 * Unload events.
 */
using System;

namespace Zallanex.OFS.OFSC.Services
{
    public interface IService
    {
        void InitializeService();
        void UnloadService();
        event EventHandler Initialize;
        event EventHandler Unload;
    }
}
