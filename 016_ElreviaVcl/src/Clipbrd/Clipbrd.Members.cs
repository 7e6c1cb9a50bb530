namespace Elrevia.Vcl.Clipbrd
{
    /// <summary>The clipboard's state, under the names its members use.</summary>
    public partial class TClipboard
    {
        /// <summary>Open's nesting count; the clipboard is open while it is above 0.</summary>
        internal int bts;
        /// <summary>The window the clipboard is opened for.</summary>
        [Elrevia.Vcl.Windows.HWND] internal uint btt;
        /// <summary>Set when btt is a window made by Open, which Close frees.</summary>
        internal bool btu;
        /// <summary>Set once the first write of an Open session has emptied the clipboard.</summary>
        internal bool btv;
        protected internal bool Disposed_;

        public partial class ri
        {
            /// <summary>The class reference's one instance, set by its static constructor.</summary>
            public static ri cwa;
        }
    }

    public partial class Unit
    {
        /// <summary>The shared clipboard, made on first use (Clipboard()).</summary>
        internal static TClipboard a;
    }
}
