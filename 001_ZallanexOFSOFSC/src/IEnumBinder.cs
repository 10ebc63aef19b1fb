/*
 * Declares binding that builds a GridCellControlCollection and rebinds it to a new source object.
 */
using System;
using Zallanex.Windows.Forms;

public interface IEnumBinder
{
    GridCellControlCollection Bind();
    void ReBind(Object newSourceObj);
}
