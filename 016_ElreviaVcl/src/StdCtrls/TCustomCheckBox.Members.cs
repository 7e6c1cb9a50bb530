namespace Elrevia.Vcl.StdCtrls
{
    public partial class Unit
    {
        /// <summary>
        /// A check box's or radio button's text side: BS_LEFTTEXT (0x20) puts the text left of the
        /// box. Indexed by right-to-left use, then by the TLeftRight alignment (taLeftJustify,
        /// taRightJustify); right-to-left mirrors it.
        /// </summary>
        internal static readonly uint[,] AlignmentStyles = { { 0x20, 0 }, { 0, 0x20 } };
    }

    /// <summary>The check box's state under the names its members use.</summary>
    public partial class TCustomCheckBox
    {
        /// <summary>Alignment: which side of the box the caption is on.</summary>
        internal Elrevia.Vcl.Classes.TLeftRight bsr;
        /// <summary>State: unchecked, checked or grayed.</summary>
        internal TCheckBoxState bst;
        /// <summary>AllowGrayed.</summary>
        internal bool bss;
    }
}
