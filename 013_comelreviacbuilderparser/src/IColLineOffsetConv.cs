/*
 * Converts line and column points to offsets, each shifted by a delta. The two-point form converts
 * a start and an end with separate deltas.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public interface IColLineOffsetConv {
        java.awt.Point LineColumnToOffset(java.awt.Point point, int delta);
        java.awt.Point[] LineColumnToOffset(java.awt.Point start, java.awt.Point end, int startDelta, int endDelta);
    }
}
