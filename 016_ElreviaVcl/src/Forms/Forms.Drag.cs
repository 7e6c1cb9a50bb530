using System.Collections.Generic;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms
{
    /// <summary>What the Controls unit's drag functions ask of the Forms unit, written from their calls.</summary>
    public partial class TCustomForm
    {
        internal TWinControl FActiveControl;
        internal TModalResult FModalResult;

        /// <summary>What the form shown modally ends with; a button's click sets its own.</summary>
        public TModalResult ModalResult
        {
            get { return FModalResult; }
            set { FModalResult = value; }
        }

        /// <summary>The control of the form that has (or gets, when the form is activated) the focus.</summary>
        public TWinControl ActiveControl
        {
            get { return FActiveControl; }
            set { FActiveControl = value; }
        }
    }

    public partial class TApplication
    {
        internal bool FAutoDragDocking = true;

        /// <summary>Whether a dock drag docks by itself over a site; Ctrl held turns it the other way.</summary>
        public bool AutoDragDocking
        {
            get { return FAutoDragDocking; }
            set { FAutoDragDocking = value; }
        }
    }

    public partial class TScreen
    {
        internal Dictionary<int, uint> FCursors = new Dictionary<int, uint>();

        /// <summary>
        /// The Win32 cursor handle of a cursor index: one the application set, else the system's
        /// cursor for a stock index (loaded once), else the default cursor.
        /// </summary>
        public uint get_Cursors(int Index)
        {
            uint Result;
            if (FCursors.TryGetValue(Index, out Result))
                return Result;
            int Id;
            if (!StockCursorIds.TryGetValue(Index, out Id))
                return Index == (int)TCursor.crDefault ? 0 : get_Cursors((int)TCursor.crDefault);
            Result = Elrevia.Vcl.Windows.Unit.LoadCursor(0, Id);
            FCursors[Index] = Result;
            return Result;
        }

        public void set_Cursors(int Index, uint Handle)
        {
            if (Handle == 0)
                FCursors.Remove(Index);
            else
                FCursors[Index] = Handle;
        }

        /// <summary>The Win32 IDC_ number of each stock cursor (crDefault is the arrow).</summary>
        internal static readonly Dictionary<int, int> StockCursorIds = new Dictionary<int, int>
        {
            { 0, 32512 }, { -2, 32512 }, { -3, 32515 }, { -4, 32513 }, { -6, 32643 }, { -7, 32645 },
            { -8, 32642 }, { -9, 32644 }, { -10, 32516 }, { -11, 32514 }, { -18, 32648 },
            { -19, 32650 }, { -20, 32651 }, { -21, 32649 }, { -22, 32646 },
        };
    }
}
