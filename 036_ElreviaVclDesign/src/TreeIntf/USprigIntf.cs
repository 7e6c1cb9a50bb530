/*
 * Declares the contracts around a tree of sprigs. A collection exposes its root sprig and its
 * designer, and a designer exposes the tree view, the root sprig and calls placed before and after
 * items are modified. Delegates cover actions on single sprigs and copying a sprig's glyph into a
 * bitmap.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl.Design.TreeIntf
{
    public delegate bool TCopySprigGlyphFunc(TSprig ASprig, TBitmap ABitmap);

    public delegate void TSprigAction(TSprig AItem);

    public interface ISprigCollection
    {
        bool RootSprigAssigned();
        TRootSprig RootSprig();

        [Browsable(false)]
        ISprigDesigner SprigDesigner { get; [param: In] set; }
    }

    public interface ISprigDesigner
    {
        TCustomTreeView GetTreeView();

        void BeforeItemsModified();
        void AfterItemsModified();

        [Browsable(false)]
        TRootSprig RootSprig { get; set; }
    }

    public enum TSprigDeleteStyle : byte
    {
        dsNormal,
        dsIgnore,
        dsAbort,
        dsCustom
    }
}
