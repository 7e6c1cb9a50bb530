using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Controls
{
    /// <summary>The drag state under the names the drag image list's members use.</summary>
    public partial class TDragImageList
    {
        internal static DragImageListMeta coa;
        /// <summary>The cursor shown while dragging.</summary>
        internal TCursor arv;
        /// <summary>True while a drag image is up.</summary>
        internal bool arw;
        /// <summary>The window the drag image is locked to; 0 for none.</summary>
        internal uint arx;
        /// <summary>The hot spot of the drag image.</summary>
        internal TPoint ary;
        /// <summary>The index of the drag image.</summary>
        internal int arz;
        /// <summary>The screen cursor before the drag, put back at its end.</summary>
        internal TCursor b;
    }
}
