namespace Elrevia.Vcl.Controls
{
    /// <summary>What the hint window reads of the Controls unit (its application messages are in Unit.Messages.cs):
    /// whether AnimateWindow is there (moved unchanged out of Unit.cs,
    /// whose start sets it), and the AnimateWindow direction of each animation style.</summary>
    public partial class Unit
    {
        public static bool SupportsAnimateWindow = false;

        /// <summary>AW_VER_NEGATIVE, AW_VER_POSITIVE, AW_BLEND by TAnimationStyle.</summary>
        internal static readonly int[] dfp = new int[] { 0x00000008, 0x00000004, 0x00080000 };
    }
}
