using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Themes
{
    /// <summary>
    /// The theme service's parts of the track bar and status bar, as those controls call them,
    /// and the parent background painted under a rectangle of a window.
    /// </summary>
    public partial class TThemeServices
    {
        /// <summary>
        /// A track bar's part and state: the track and vertical track (parts 1, 2), six thumbs of
        /// five states each (parts 3 to 8, from ttbThumbNormal), the tics and vertical tics (9, 10).
        /// </summary>
        public TThemedElementDetails GetElementDetails(TThemedTrackBar Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Element = TThemedElement.teTrackBar;
            int Value = (int)Detail;
            if (Value == (int)TThemedTrackBar.ttbTrack || Value == (int)TThemedTrackBar.ttbTrackVert)
            {
                Result.Part = Value - 1;
                Result.State = 1;
            }
            else if (Value >= (int)TThemedTrackBar.ttbThumbNormal && Value < (int)TThemedTrackBar.ttbThumbTics)
            {
                Result.Part = (Value - (int)TThemedTrackBar.ttbThumbNormal) / 5 + 3;
                Result.State = (Value - (int)TThemedTrackBar.ttbThumbNormal) % 5 + 1;
            }
            else if (Value >= (int)TThemedTrackBar.ttbThumbTics)
            {
                Result.Part = Value - (int)TThemedTrackBar.ttbThumbTics + 9;
                Result.State = 1;
            }
            return Result;
        }

        /// <summary>A status bar's part: the pane, the gripper pane and the gripper (parts 1 to 3); the root is part 0.</summary>
        public TThemedElementDetails GetElementDetails(TThemedStatus Detail)
        {
            TThemedElementDetails Result = new TThemedElementDetails();
            Result.Element = TThemedElement.teStatus;
            if (Detail >= TThemedStatus.tsPane)
                Result.Part = (int)Detail - (int)TThemedStatus.tsPane + 1;
            return Result;
        }
    }
}
