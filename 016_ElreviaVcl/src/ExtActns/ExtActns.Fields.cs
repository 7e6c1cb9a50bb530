using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.ExtActns
{
  public partial class TListControlAction
  {
    /// <summary>The list control the action works on (ListControl); with none, the target.</summary>
    internal TCustomListControl cbw;
  }

  public partial class TListControlCopySelection
  {
    /// <summary>The list control the selection is copied or moved into (Destination).</summary>
    internal TCustomListControl cbx;
  }
}
