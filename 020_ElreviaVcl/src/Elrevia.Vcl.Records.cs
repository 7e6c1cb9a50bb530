/*
 * Small value-type records: four wrap a single value (a drive character, an index or a TFiler
 * reference), while OutlineRowRecord groups one outline row's rectangle, indent, expand flags and
 * two bitmaps. LayoutKind.Auto leaves field order to the runtime, so these structs cannot be
 * marshaled to unmanaged code by their layout.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    [StructLayout(LayoutKind.Auto)]
    internal struct DriveLetterRecord
    {
        public char DriveChar;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct TargetIndexRecord
    {
        public int TargetIndex;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilerReferenceRecord
    {
        public TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct OutlineRowRecord
    {
        public TRect ARect;
        public int TextLength;
        public int ARow;
        public ushort IndentLevel;
        public bool HasChildren;
        public bool Expanded;
        public TBitmap Bitmap1;
        public TBitmap Bitmap2;
        public int Delta;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilerHandleRecord
    {
        public TFiler Filer;
    }
}
