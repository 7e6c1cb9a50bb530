/*
 * Holds one process-wide string that SendKibitzOptions reads and then resets to null.
 */
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Cpp
{
    public static class Globals
    {

        private static string _kibitzOptions;

        public static string KibitzOptions
        {
            get { return _kibitzOptions; }
            set { _kibitzOptions = value; }
        }
    }
}
