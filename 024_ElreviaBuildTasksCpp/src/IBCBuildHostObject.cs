/*
 * Declares a COM-visible host-object contract that adds C++ compile, link-alias, post-link and
 * project-lookup calls to the Delphi and shared host interfaces.
 */
using System.Runtime.InteropServices;
using Elrevia.Build.Tasks.Common;
using Elrevia.Build.Tasks.Delphi;

namespace Elrevia.Build.Tasks.Cpp
{
    [ComVisible(true)]
    public interface IBCBuildHostObject : IDCCHostObject, IBDSHostObject
    {
        bool CppCompile(string options, string filename, string platformTarget, out bool needTasm);
        bool ILinkAliasVFSFile(string fileName, out string tempFilename);
        void ILinkPostLink();
        Microsoft.Build.BuildEngine.Project GetProjectObject(string projectFileName);
    }
}
