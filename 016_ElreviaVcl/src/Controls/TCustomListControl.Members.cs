using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// What every list control (combo, list box) answers, written from the calls of the list
    /// actions, the edit actions and TCustomCombo's overrides; MoveSelection and ItemIndex rest on it.
    /// </summary>
    public abstract partial class TCustomListControl
    {
        public abstract void AddItem(string Item, object AObject);
        public abstract void Clear();
        public abstract void ClearSelection();
        /// <summary>Adds the selected items, with their objects, to Destination.</summary>
        public abstract void CopySelection(TCustomListControl Destination);
        public abstract void DeleteSelected();
        public abstract int GetCount();
        /// <summary>The selected item, -1 for none.</summary>
        protected internal abstract int GetItemIndex();
        protected internal abstract void SetItemIndex([In] int Value);
        public abstract void SelectAll();

        static TCustomListControl()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        /// <summary>The class reference of TCustomListControl, as its descendants name it.</summary>
        [System.CLSCompliant(false), ComVisible(false)]
        public class lt : TWinControl.ga
        {
            public static lt cqq;

            public lt()
            {
                FInstanceTypeHandle = typeof(TCustomListControl).TypeHandle;
                FClassParent = TWinControl.ga.cla;
            }

            static lt()
            {
                cqq = new lt();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomListControl).TypeHandle);
            }
        }
    }
}
