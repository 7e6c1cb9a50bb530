using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// The fields TCustomHotKey's members use under their hashed names, and the split of a
    /// shortcut into the key and modifiers the window takes; no file held them.
    /// </summary>
    public partial class TCustomHotKey
    {
        internal bool bor;                // AutoSize
        internal THKModifiers bos;        // the modifiers shown with the key
        internal THKInvalidKeys bot;      // the combinations the window refuses
        internal byte bou;                // the key code
        internal TNotifyEvent bov;        // OnChange

        /// <summary>
        /// Splits a shortcut into its key (the low byte) and modifiers (Shift 8192, Ctrl 16384,
        /// Alt 32768), the reverse of HotKeyToShortCut.
        /// </summary>
        internal void b(TShortCut Value)
        {
            int shortCut = (ushort)Value;
            bou = (byte)(shortCut & 0xFF);
            bos = 0;
            if ((shortCut & 8192) != 0)
                bos |= THKModifiers.hkShift;
            if ((shortCut & 16384) != 0)
                bos |= THKModifiers.hkCtrl;
            if ((shortCut & 32768) != 0)
                bos |= THKModifiers.hkAlt;
        }
    }
}
