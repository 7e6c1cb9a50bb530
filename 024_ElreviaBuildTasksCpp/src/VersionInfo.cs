/*
 * Exposes one fixed version string as a compile-time constant in the Cpp tasks namespace.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Shared;

using Elrevia.Build.Tasks.Cpp;
using Elrevia.Build.Tasks.Common;
using Elrevia.Build.Tasks.Delphi;


namespace Elrevia.Build.Tasks.Cpp
{
    class VersionInfo
    {
        /// <summary>
        /// Being const, this value is built into each calling assembly when that assembly compiles.
        /// </summary>
        public const string version = "280";
    };
}
