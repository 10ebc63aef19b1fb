/*
 * Lets an object hand out a PrintDocument so callers can print it.
 */
using System.Drawing.Printing;

namespace Zallanex.OFS.OFSC.Core
{
    public interface IPrintable
    {
        PrintDocument PrintDocument { get; }
    }
}
