/*
 * Holds two window-procedure delegates, an edit one and a header one. Each sits behind
 * Synchronized get/set methods and event accessors that lock on the instance. Adding to either
 * event replaces the stored delegate instead of combining, so each slot keeps at most one.
 * Removing clears a slot only when the same delegate reference is passed. The fields are internal,
 * so other code in the assembly can read and write them without the lock.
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
    public partial class TLVInstances
    {
        internal Elrevia.Vcl.Windows.TFNWndProc FEditInstance, FHeaderInstance;

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Windows.TFNWndProc get_EditInstance()
        {
            return (FEditInstance);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_EditInstance(Elrevia.Vcl.Windows.TFNWndProc Value)
        {
            FEditInstance = Value;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public Elrevia.Vcl.Windows.TFNWndProc get_HeaderInstance()
        {
            return (FHeaderInstance);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_HeaderInstance(Elrevia.Vcl.Windows.TFNWndProc Value)
        {
            FHeaderInstance = Value;
        }

        #region Published properties.

        [BrowsableAttribute(false)]
        public event Elrevia.Vcl.Windows.TFNWndProc EditInstance
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FEditInstance = value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) FEditInstance == (object) value)
                    FEditInstance = null;
            }
        }

        [BrowsableAttribute(false)]
        public event Elrevia.Vcl.Windows.TFNWndProc HeaderInstance
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                FHeaderInstance = value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if ((object) FHeaderInstance == (object) value)
                    FHeaderInstance = null;
            }
        }

        #endregion
    }
}
