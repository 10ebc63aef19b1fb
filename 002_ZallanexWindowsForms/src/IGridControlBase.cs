/*
 * A contract for grid editors that can be switched into a read-only state.
 */
namespace Zallanex.Windows.Forms
{
  public interface IGridControlBase
  {
      void MakeReadOnly(bool state);
  }
}
