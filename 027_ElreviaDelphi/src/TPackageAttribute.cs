// The mark a package's assembly carries (no file held it): the component registry (036's
// TInstalledPackage/TComponentManager) loads only assemblies that carry it, and refuses run-only
// ones; 031's InteropProject finds a package's compiled-unit file through it by this full name.
using System;

namespace Elrevia.Delphi
{
    /// <summary>What a package is for; the registry reads the run-only bit (4).</summary>
    [Flags]
    public enum TPackageInfoFlags
    {
        pkRunOnly = 4
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class TPackageAttribute : Attribute
    {
        public TPackageInfoFlags Flags { get; set; }
        public string DcpFileName { get; set; }
    }
}
