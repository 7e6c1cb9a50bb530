/*
 * Walks a TStrings by index, starting before the first string so that the first MoveNext lands on
 * index 0; Current then reads the string at that index through TStrings.Get, so Count is checked
 * on every step.
 */
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes
{
    /// <summary>Goes through a string list's strings in order (the Classes unit's TStringsEnumerator).</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TStringsEnumerator
    {
        internal int FIndex;
        internal TStrings FStrings;

        public TStringsEnumerator(TStrings AStrings)
        {
            FIndex = -1;
            FStrings = AStrings;
        }

        public string GetCurrent()
        {
            return FStrings.Get(FIndex);
        }

        public string Current
        {
            get { return GetCurrent(); }
        }

        public bool MoveNext()
        {
            // Stops once the index reaches Count - 1, so an empty list returns false at once and
            // FIndex stays -1.
            if (FIndex >= FStrings.Count - 1) return false;
            FIndex++;
            return true;
        }
    }
}
