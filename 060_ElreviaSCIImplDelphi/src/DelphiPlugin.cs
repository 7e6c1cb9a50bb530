/*
 * Registers Delphi support under the language name "delphi": it creates a DelphiProject for each
 * platform project and a new DelphiLanguageHelper on every access, and destroying a project does
 * nothing.
 */
using Elrevia.Delphi;
using Elrevia.SCI.Impl.Common;

namespace Elrevia.SCI.Impl.Delphi
{
    class DelphiPlugin : SciPlugin
    {
        public SciProjectExt CreateProject(VFS.PlatformProject platformProject)
        {
            return new DelphiProject(platformProject);
        }

        public SciLanguageHelper SciLanguageHelper
        {
            get { return new DelphiLanguageHelper(); }
        }

        public void DestroyProject(SciProject project)
        {
        }

        public string Language
        {
            get { return "delphi"; }
        }
    }


}
