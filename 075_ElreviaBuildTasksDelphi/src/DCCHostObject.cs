/*
 * Holds a string version constant and a COM-visible host interface that adds one compile call to
 * IBDSHostObject.
 */
namespace Elrevia.Build.Tasks.Delphi
{
    using Elrevia.Build.Tasks.Common;


    using System.Runtime.InteropServices;

    internal class VersionInfo
    {
        public const string version  = "280";
    }

    /// <summary>
    /// ComVisible lets COM clients see this interface.
    /// </summary>
    [ComVisible(true)]
    public interface IDCCHostObject : IBDSHostObject
    {
        bool DccCompile(string personality, string platform, string options, string filename, int mode, bool clearUnitCache);
    }
}
