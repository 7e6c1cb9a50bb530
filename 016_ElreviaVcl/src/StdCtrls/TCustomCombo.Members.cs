using System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.StdCtrls
{
    /// <summary>The combo's fields and abstract members, under the names its members use (written from them).</summary>
    public abstract partial class TCustomCombo
    {
        internal TComboChildren FChildInstances;
        internal IntPtr FDefEditProc, FDefListProc;
        internal uint FEditHandle, FListHandle, FDropHandle;
        internal TStrings FItems;
        internal TCanvas FCanvas;
        internal int FItemIndex, FMaxLength, FDropDownCount, FItemHeight, FSaveIndex;
        internal bool FDroppingDown, FFocusChanged, FIsFocused;
        internal TNotifyEvent FOnChange, FOnSelect, FOnDropDown, FOnCloseUp;

        /// <summary>The number of items (the list's, or a virtual count).</summary>
        protected internal abstract int GetItemCount();

        /// <summary>The height of an item.</summary>
        protected internal abstract int GetItemHt();

        /// <summary>The class of the combo's item list.</summary>
        protected internal abstract TCustomComboBoxStrings.lv GetItemsClass();
    }

    public partial class TComboChildren
    {
        /// <summary>The window procedures the edit and list children are subclassed with.</summary>
        public TFNWndProc EditInstance { get { return EditWndProc; } set { EditWndProc = value; } }
        public TFNWndProc ListInstance { get { return ListWndProc; } set { ListWndProc = value; } }
    }

    public abstract partial class TCustomComboBoxStrings
    {
        internal TCustomCombo FComboBox;

        /// <summary>The class reference of the combo box strings (TCustomComboBoxStringsClass names it).</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class lv : Elrevia.Delphi.ClassReference
        {
            public lv() { FInstanceTypeHandle = typeof(TCustomComboBoxStrings).TypeHandle; }

            /// <summary>Makes a list of the class this reference stands for.</summary>
            public virtual object __n44d8890f883820620ec58307()
            {
                return System.Activator.CreateInstance(System.Type.GetTypeFromHandle(FInstanceTypeHandle), true);
            }
        }
    }

    public partial class Unit
    {
        /// <summary>SendMessage to the combo box window, as its item list sends its messages.</summary>
        internal static int SendComboMessage([HWND] uint Handle, uint Msg, int WParam, int LParam)
        {
            return Elrevia.Vcl.Windows.Unit.SendMessage(Handle, Msg, WParam, LParam);
        }

        /// <summary>Whether the control or one of its parents has a popup menu.</summary>
        internal static bool HasPopup(Elrevia.Vcl.Controls.TControl Control)
        {
            for (; Control != null; Control = Control.Parent)
                if (Control.PopupMenu != null)
                    return true;
            return false;
        }
    }
}
