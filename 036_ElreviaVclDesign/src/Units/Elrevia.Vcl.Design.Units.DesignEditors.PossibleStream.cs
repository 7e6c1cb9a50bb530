/*
 * Returns true when a string, once leading tabs, line feeds, carriage returns and spaces are
 * skipped, starts with the keyword OBJECT or INLINE in any letter case. For example, "  object X"
 * matches at position 3. A null string, or one whose keyword would start later than six characters
 * before the end, returns false.
 */
using System.Runtime.InteropServices;

using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design.Units
{
    public sealed partial class DesignEditors
    {
        public static bool PossibleStream([In] string S)
        {
            int i, last;
            // The scan stops at Length-6, so the keyword must be followed by at least one more
            // character. A bare "OBJECT" gives last=0 and returns false.
            last = (S == null ? 0 : S.Length) - 6;
            for (i = 1; i <= last; i++)
            {
                char c = S[i - 1];
                if ((c == 'O' || c == 'o') && SysUtils.CompareText(Elrevia.Delphi.Units.System.Copy(S, i, 6), "OBJECT") == 0)
                {
                    return true;
                }
                if ((c == 'I' || c == 'i') && SysUtils.CompareText(Elrevia.Delphi.Units.System.Copy(S, i, 6), "INLINE") == 0)
                {
                    return true;
                }
                // The keyword tests run before this check, so the first non-whitespace character
                // can still start a match. Any other character ends the scan.
                if (c < '\t' || c > '\n' && c != '\r' && c != ' ')
                {
                    break;
                }
            }
            return false;
        }
    }
}
