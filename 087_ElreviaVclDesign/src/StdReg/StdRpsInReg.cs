/*
 * Declares property editor classes for controls such as page controls, tree views, list views and
 * cool bars, each derived from a base editor type chosen by the property's value kind. Their
 * bodies are empty, so each editor behaves exactly as its base type.
 */
using System.Windows.Forms;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.ConstDsgn;
using Elrevia.Vcl.Design.GraphicsEditor;
using Elrevia.Vcl.Design.TreeIntf;
using Elrevia.Vcl.Design.VCLEditors;

namespace Elrevia.Vcl.Design.StdReg
{
    // PageControl property editor

    internal class TActivePageProperty : TComponentProperty
    {
    }

    // TreeView property editor

    internal class TTreeNodesProperty : TClassProperty
    {
    }

    // ListView property editor

    internal class TListItemsProperty : TClassProperty
    {
    }

    // Animate control property editor

    internal class TAnimateFileProperty : TStringProperty
    {
    }

    // TCoolBar property editor

    internal class TBandControlProperty : TComponentProperty
    {
    }

    // page scroller property editor

    internal class TPageScrollerControlProperty : TComponentProperty
    {
    }

    internal class TActionCategoryProperty : TStringProperty
    {
    }

    /// <summary>
    /// Integer-based editor that also takes on the ICustomPropertyListDrawing contract, making it
    /// the shared base for the three image index editors below.
    /// </summary>
    internal class TPersistentImageIndexPropertyEditor : TIntegerProperty, ICustomPropertyListDrawing
    {
    }

    internal class TComponentImageIndexPropertyEditor : TPersistentImageIndexPropertyEditor
    {
    }

    /// <summary>
    /// Third level of the image index chain, inheriting through the component editor down to the
    /// integer base.
    /// </summary>
    internal class TMenuItemImageIndexPropertyEditor : TComponentImageIndexPropertyEditor
    {
    }

    /// <summary>
    /// Sibling of the component editor, derived directly from the shared image index base rather
    /// than the component one.
    /// </summary>
    internal class TListViewColumnImageIndexPropertyEditor : TPersistentImageIndexPropertyEditor
    {
    }

}
