/*
 * Holds a single window-procedure delegate behind locked accessors. The get/set methods and the
 * event accessors are all Synchronized, so they lock on the instance. The event's add replaces the
 * stored delegate rather than combining it, so at most one handler is kept.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    public class TComboExInstance
    {
        internal Elrevia.Vcl.Windows.TFNWndProc FHandle;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Windows.TFNWndProc get_Handle()
        {
            return (FHandle);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_Handle(Elrevia.Vcl.Windows.TFNWndProc Value)
        {
            FHandle = Value;
        }

        #region Published properties.

        [BrowsableAttribute(false)]
        public event Elrevia.Vcl.Windows.TFNWndProc Handle
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FHandle = value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal clears the slot only when the exact same delegate reference is passed;
                // any other value leaves it unchanged.
                if ((object) FHandle == (object) value)
                    FHandle = null;
            }
        }

        #endregion
    }
}
