namespace Elrevia.Vcl.Grids
{
    /// <summary>The in-place editor's grid and the time of its last click (no file declared them).</summary>
    public partial class TInplaceEdit
    {
        public partial class rn
        {
            public static rn cwf;
        }

        internal TCustomGrid buf;

        /// <summary>The message time of the grid's last left-button press, to see a double click.</summary>
        internal int bug;

        /// <summary>The grid hands the press time under this name; the editor reads it as bug.</summary>
        internal int FClickTime { get { return bug; } set { bug = value; } }
    }
}
