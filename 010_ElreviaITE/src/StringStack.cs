using System.Collections;

namespace Elrevia.ITE
{
    /// <summary>
    /// Wrapper around the stack class so that we can get a top
    /// down ordering at any time.
    /// </summary>
    public class StringStack : Stack
    {
        internal StringStack()
        {
        }

        /// <summary>
        /// ToArray lists the top item first, so the loop walks up from the bottom: after pushing
        /// "a", "", "b" it returns "a". Nulls, non-strings and empty strings are skipped, and if
        /// none is left the result is empty.
        /// </summary>
        internal string TopDown()
        {
            int count = Count;
            object result;
            object[] items = ToArray();
            for (int i = count - 1; i >= 0; i--)
            {
                result = items[i];
                if (result != null && result is string && ((string)result).Length > 0)
                {
                    return (string)result;
                }
            }
            return "";
        }
    }
}
