/*
 * Holds a version string as a compile-time constant, visible only inside this assembly.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;

namespace Elrevia.Build.Tasks.Shared
{
    internal class VersionInfo
    {
        public const string version = "280";
    }
}
