/*
 * Gives list controls a shared ItemIndex and MoveSelection, both resting on virtual members that
 * each descendant overrides.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Permissions;
using System.Security;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.Controls")]
    public abstract partial class TCustomListControl : TWinControl
    {
        public virtual void MoveSelection(TCustomListControl Destination)
        {
            // Copy must come first, because DeleteSelected removes the selected item.
            CopySelection(Destination);
            DeleteSelected();
        }

        [Browsable(false)]
        public int ItemIndex
        {
            get
            {
                // Read fresh each time: the combo override returns FItemIndex while loading,
                // otherwise the window's current selection.
                int Result = GetItemIndex();
                return Result;
            }
            [param: In]
            set
            {
                SetItemIndex(value);
            }
        }

        public TCustomListControl(Component AOwner)
            : base(AOwner)
        {
            return;
        }
    }
}
