/*
 * Adds Delphi code-model support to the IDE. IDERegister gets the module-handler gauntlet service,
 * adds a DelphiDomHandler to it with the value 500, and registers a SourceModel under the name
 * "delphi". AttachHandler is reached through the IOTAModuleHandlerGauntletMember interface and
 * decides per module which services to add. A Delphi .NET project gets a project symbol manager
 * and a code provider. A .pas module, or a module with any .pas editor, gets one file symbol
 * manager exposed under several service types.
 */
using System.IO;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Globalization;

using Elrevia.Studio.Languages;
using Elrevia.Studio.Wizards;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.ProjectManager;
using Elrevia.Studio.WorkspaceManager;
using Elrevia.Studio.DotNetLanguageModel;
using Elrevia.Delphi;
using Elrevia.Delphi.CodeDom;
using Elrevia.Delphi.SCI;
using Elrevia.SCI;


namespace Elrevia.Delphi.CodeDom
{
    public class Intialize  // Need to use a unique name
    {
        public static void IDERegister()
        {
            IOTAModuleHandlerGauntletService moduleService =
              ElreviaIDE.GetService(typeof(IOTAModuleHandlerGauntletService)) as IOTAModuleHandlerGauntletService;
            moduleService.AddMember(new DelphiDomHandler(), 500);
            ElreviaSciModel.RegisterLanguageModel("delphi", new SourceModel());
        }
    }
    public class DelphiDomHandler : IOTAModuleHandlerGauntletMember
    {
        internal static object s_syncEvents = new object();
        /// <summary>
        /// Only the extension is checked, case-insensitively under the invariant culture.
        /// "Unit1.PAS" matches, "Unit1.pas.bak" does not because its extension is ".bak", and a
        /// name with no extension never matches.
        /// </summary>
        public static bool IsDelphiFile(string filename)
        {
            string ext = Path.GetExtension(filename);
            bool flag = string.Compare(ext, ".pas", true, CultureInfo.InvariantCulture) == 0;
            return flag;
        }

        /// <summary>
        /// Returns the first module editor whose file is a .pas file, or null if there is none;
        /// null editor slots are skipped. Each non-matching editor is released with
        /// Marshal.ReleaseComObject as the loop passes it, so only the returned editor is left for
        /// the caller to hold.
        /// </summary>
        internal static IOTAEditor SearchForDelphiEditor(IOTAModule module)
        {
            for (int i = 0; i < module.ModuleFileCount; i++)
            {
                IOTAEditor editor = module.ModuleFileEditors(i);
                if (editor != null)
                {
                    if (IsDelphiFile(editor.FileName))
                        return editor;
                    else
                        Marshal.ReleaseComObject(editor);
                }
            }
            return null;
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins. A module offering
        /// IOTADotNetProject is handled as a project. Otherwise the module's own file name is
        /// tested, and only then each of its editors.
        /// </summary>
        void IOTAModuleHandlerGauntletMember.AttachHandler(IOTAModule module)
        {

            if (module.GetService(typeof(IOTADotNetProject)) != null)
            {
                // The direct cast throws InvalidCastException if a module that offers
                // IOTADotNetProject is not also an IOTAProject.
                IOTAProject project = (IOTAProject) module;

                // A project with any other personality gets no services, and the file-based
                // branches below are not tried for it.
                if (project.Personality == OTAIDEPersonalities.sDelphiDotNetPersonality)
                {

                    // One manager instance is registered under both DelphiProjectSymbolManager and
                    // IProject, so either lookup reaches the same object and the same state.
                    DelphiProjectSymbolManager manager = new DelphiProjectSymbolManager(project);
                    module.AddService(typeof(DelphiProjectSymbolManager), manager);
                    
                    // Also give it the generic kind it implements from base
                    module.AddService(typeof(IProject),manager);

                    // We also need to implement commoncodedomprovider
                    module.AddService(typeof(CodeDomProvider), new DelphiCodeProvider());
                }

            }
            else if (IsDelphiFile(module.FileName))
            {
                this.AddServicesToFile(module);
            }
            else
            {

                // This is the same scan as SearchForDelphiEditor. On the first .pas editor the
                // services are added to the module itself and the method returns at once. Editors
                // passed over are released.
                for (int i = 0; i < module.ModuleFileCount; i++)
                {
                    IOTAEditor editor = module.ModuleFileEditors(i);
                    if (editor != null)
                    {
                        if (IsDelphiFile(editor.FileName))
                        {
                            this.AddServicesToFile(module);
                            return;
                        }
                        else
                            Marshal.ReleaseComObject(editor);
                    }
                }
            }
        }

        /// <summary>
        /// One DelphiFileSymbolManager is registered under four service types, so all of them share
        /// one object. A new DelphiCodeProvider serves as the CodeDomProvider.
        /// </summary>
        private void AddServicesToFile(IOTAModule module)
        {
            DelphiFileSymbolManager filemanager = new DelphiFileSymbolManager(module);
            module.AddService(typeof(IFileSymbols), filemanager);
            module.AddService(typeof(IOTACodeDomFile), filemanager);
            module.AddService(typeof(IOTACodeDomProvider), filemanager);
            module.AddService(typeof(IOTAResourceLocations), filemanager);
            module.AddService(typeof(CodeDomProvider), new DelphiCodeProvider());
        }
    }
}
