/*
 * Keeps a version string as a compile-time constant, visible only inside this assembly.
 */
namespace Elrevia.Build.Tasks.Common
{
    class VersionInfo
    {
        public const string version = "280";
    }
}
