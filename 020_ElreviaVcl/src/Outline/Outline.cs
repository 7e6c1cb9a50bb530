using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Outline
{
  /// <summary>
  /// Index identifies the node that changed.
  /// </summary>
  public delegate void EOutlineChange(System.Object Sender, int Index);

  /*+ Enums ----------------------------------------------------------------*/
  public enum TAttachMode : byte { oaAdd, oaAddChild, oaInsert }

  public enum TOutlineBitmap : byte { obPlus, obMinus, obOpen, obClose, 
                                      obLeaf }

  /// <summary>
  /// ocInvalid marks a comparison with no ordering result, separate from less, same and greater.
  /// </summary>
  public enum TOutlineNodeCompare : byte { ocLess, ocSame, ocGreater, 
                                           ocInvalid }

  public enum TOutlineOption : byte {
    /// <summary>
    /// True if TreeRoot should be drawn from the display list.
    /// </summary>
    ooDrawTreeRoot,

    /// <summary>
    /// True if focus rect should be drawn around selected node.
    /// </summary>
    ooDrawFocusRect,

    /// <summary>
    /// True if system should stretch bitmaps using system stret mode.
    /// </summary>
    ooStretchBitmaps
  }

  public enum TOutlineStyle : byte {
    /// <summary>
    /// Ownerdraw/Tree text.
    /// </summary>
    osText,

    /// <summary>
    /// Text with plus and minus bitmaps.
    /// </summary>
    osPlusMinusText,

    /// <summary>
    /// Maximum 2 bitmaps; 1st is node; 2nd is leaf.
    /// </summary>
    osPictureText,

    /// <summary>
    /// Maximum 4 bitmaps: plus, minus, open, close.
    /// </summary>
    osPlusMinusPictureText,

    /// <summary>
    /// Multiple bitmaps for each text depth.
    /// </summary>
    osTreeText,

    /// <summary>
    /// Maximum 5 bitmaps: plus/minus, open, close, node, leaf.
    /// </summary>
    osTreePictureText
  }

  public enum TOutlineType : byte{otStandard, otOwnerDraw}
  /*- Enums ----------------------------------------------------------------*/

  [TSubrange, TUnsignedSubrange(0u, 4u, typeof(byte))]
  public enum TBitmapArrayRange : byte { MinValue = 0, MaxValue = 4 }

  /// <summary>
  /// Signed byte subrange limited to -1 through 1, allowing exactly three values.
  /// </summary>
  [TSubrange, TSignedSubrange(-1, 1, typeof(sbyte))]
  public enum TChangeRange : sbyte { MinValue = -1, MaxValue = 1 }

  [Serializable, Flags]
  [TSetElementType(typeof(TOutlineOption))]
  public enum TOutlineOptions : byte { ooDrawTreeRoot = 1, 
    ooDrawFocusRect = 2, ooStretchBitmaps = 4 }

  [Serializable, Flags, TSetElementType(typeof(TOutlineBitmap))]
  public enum TOutlineBitmaps : byte { obPlus = 1, obMinus = 2, obOpen = 4, 
                                       obClose = 8, obLeaf =  16}

} // namespace Elrevia.Vcl.Outline
