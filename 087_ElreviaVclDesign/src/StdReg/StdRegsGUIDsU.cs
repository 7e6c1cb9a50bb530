using Microsoft.Win32;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.StdReg
{
    // header bar

    internal class THeaderControlCompEditor : TComponentEditor
    {
    }

    // ListView

    internal class TListViewEditor : TComponentEditor
    {
    }

    // TreeView

    internal class TTreeViewEditor : TComponentEditor
    {
    }

    // CoolBar

    internal class TCoolBarEditor : TComponentEditor
    {
    }

    // MaskEdit

    internal class TMaskCompEditor : TDefaultEditor
    {
    }

    // ActionList

    internal class TActionListEditor : TComponentEditor
    {
    }

    // CommonDialog

    internal class TCommonDialogEditor : TComponentEditor
    {
    }

}
