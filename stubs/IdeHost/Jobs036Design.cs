// Stands in for the native IDE core: its form designer host, which makes the component library's
// component designer (036's TInteropComponentDesigner), initializes it with the IDE's design
// environment and opens a form in it with the form's source module. The environment and the
// module are the IDE's side of the Interop unit's interfaces (IInteropDesignEnvironment,
// IInteropComponentDesigners, IInteropDesignerModule): they keep what they are told and print
// the designer's notifications, with the IDE's paths and options.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignerTypes;
using Elrevia.Vcl.Design.Interop;

namespace IdeHost
{
    public static class Jobs036Design
    {
        /// <summary>The IDE's design environment: its paths, options and the designers it keeps.</summary>
        public class DesignEnvironment : IInteropDesignEnvironment, IInteropComponentDesigners
        {
            public readonly List<IInteropComponentDesigner> Designers = new List<IInteropComponentDesigner>();
            public IInteropComponentDesigner Active;
            public readonly List<string> Events = new List<string>();

            void Tell(string Text) { Events.Add(Text); Console.WriteLine("  ide: " + Text); }
            static string Name(IInteropRoot Root) { return Root == null ? "(none)" : Root.GetRootName(); }

            public void ActiveRootModified() { Tell("active root modified"); }
            public void ComponentRenamed(string CurName, string NewName) { Tell("renamed " + CurName + " to " + NewName); }
            public void ExecDesignDialog(int DesignDialog) { Tell("design dialog " + DesignDialog); }
            public void RootActivated() { Tell("root activated"); }
            public void RootDeactivated() { Tell("root deactivated"); }
            public string GetPathAndBaseExeName() { return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IdeHost"); }
            public string GetPrivateDirectory() { return System.IO.Path.GetTempPath(); }
            public string GetBaseRegKey() { return @"Software\Elrevia\IdeHost"; }
            public bool GetToolSelected() { return false; }
            public IInteropComponentPaletteItem GetCurCompClass() { return null; }
            public int GetCurTime() { return (int)(DateTime.Now - new DateTime(1980, 1, 1)).TotalSeconds; }
            public void GetDesignerOptions(ref TDesignerOptions Options) { }
            public System.Drawing.Rectangle GetMainWindowSize() { return new System.Drawing.Rectangle(0, 0, 1024, 120); }
            public System.Drawing.Point GetWorkspaceOrigin() { return new System.Drawing.Point(0, 120); }
            public void ModalEdit(char EditKey, IActivatable ReturnWindow) { Tell("modal edit " + EditKey); }
            public void OpenRoot(string RootName, bool Show) { Tell("open root " + RootName); }
            public void ResetCompClass() { }
            public void SelectionChanged() { Tell("selection changed"); }
            public void ShowClassHelp(string ClassName) { Tell("help on " + ClassName); }
            public void ShowContextHelp(string HelpFile, int Command, int Data) { Tell("help " + HelpFile); }
            public void SelectItemName(string PropertyName) { Tell("select " + PropertyName); }
            public string MakeBackupFileName(string FileName) { return FileName + ".~"; }
            public bool CreateBackupFile() { return false; }
            public void ItemDeleted(IInteropRoot ADesigner, IInteropDesignObject AItem) { Tell("deleted " + AItem.ComponentName + " from " + Name(ADesigner)); }
            public void SelectionChanged(IInteropRoot ADesigner, IInteropDesignerSelections ASelection) { Tell("selection of " + Name(ADesigner) + ": " + (ASelection == null ? 0 : ASelection.Count) + " item(s)"); }
            public void DesignerOpened(IInteropRoot ADesigner, bool AResurrecting) { Tell("designer opened: " + Name(ADesigner)); }
            public void DesignerClosed(IInteropRoot ADesigner, bool AGoingDormant) { Tell("designer closed: " + Name(ADesigner)); }
            public void ItemsModified(IInteropRoot ADesigner) { Tell("items modified in " + Name(ADesigner)); }
            public void RegisterPropertyInCategory(string ACategory, string APropertyName, IInteropPropertyFilter AFilter) { }
            public void AddFormContainer(IInteropFormDesignerWrapper AFormContainer) { Tell("form container added"); }
            public void RemoveFormContainer(IInteropFormDesignerWrapper AFormContainer) { Tell("form container removed"); }
            public void RequestTemplate(string UnitName, string CompName, UCOMIStream Stream, IInteropDependencies Dependencies) { Tell("template " + CompName); }
            public uint GetActiveFormHandle() { return 0; }
            public uint GetMainFormHandle() { return 0; }

            public void RemoveDesigner(IInteropComponentDesigner ADesigner) { Designers.Remove(ADesigner); if (Active == ADesigner) Active = null; }
            public void ActivateDesigner(IInteropComponentDesigner ADesigner) { if (!Designers.Contains(ADesigner)) Designers.Add(ADesigner); Active = ADesigner; }
            public void RemoveRoot(IInteropRoot ARoot) { Tell("root removed: " + Name(ARoot)); }
            public void DeactivateActiveDesigner() { Active = null; }
        }

        /// <summary>The IDE's component palette: the components registered on it, by qualified name.</summary>
        public class ComponentPalette : IInteropComponentPaletteManager
        {
            public readonly Dictionary<string, string> Components = new Dictionary<string, string>();

            public object AddComponentTemplate(string APage, string AName, UCOMIStream AStream, IntPtr ABitmap, params string[] AUnitDependencies) { return null; }
            public void ComponentRegistered(string APage, string AName, string AClassName, string AUnitName, string APackageName) { Components[AClassName] = AName; }
            public void ComponentUnregistered(string AClassName, string AUnitName) { Components.Remove(AClassName); }
        }

        /// <summary>The form's source module in the IDE: its name and the methods it holds.</summary>
        public class DesignerModule : IInteropDesignerModule
        {
            public string FileName;
            public readonly List<string> Methods = new List<string>();
            public DesignerModule(string AFileName) { FileName = AFileName; }

            public void Activate(bool IsVisual) { }
            public void CreateMethod(string Name, IInteropEventInfo AEventInfo) { Methods.Add(Name); }
            public void RootModified() { }
            public string GetAncestorClassName(string ClassName) { return ""; }
            public void GetMethods(IInteropEventInfo AEventInfo, IInteropGetStr Proc) { foreach (string M in Methods) Proc.GetStrProc(M); }
            public bool RootIsTopmost { get { return false; } }
            public void RootResurrected() { }
            public bool MethodExists(string Name) { return Methods.Contains(Name); }
            public void RenameComponent(IInteropCompInfo CompInfo, string CurName, string NewName) { }
            public void RenameRoot(IInteropCompInfo CompInfo, string NewName) { }
            public void RenameMethod(string CurName, string NewName) { int I = Methods.IndexOf(CurName); if (I >= 0) Methods[I] = NewName; }
            public void ShowMethod(string Name) { }
            public void GetImportedRoots(IInteropGetStr Proc) { }
            public void ImportRoot(string RootName) { }
            public void RootSaving() { }
            public void SwapSourceVisualView() { }
            public string GetMethod(string MethodName) { return Methods.Contains(MethodName) ? MethodName : ""; }
            public void AddMethods(byte[] Methods, string[] Replacements, out string[] MethodNames) { MethodNames = new string[0]; }
            public TProjectModule[] GetProjectModules() { return new TProjectModule[0]; }
            public bool ReadOnly { get { return false; } }
            public string GetModuleName() { return System.IO.Path.ChangeExtension(FileName, ".pas"); }
            public void ChainCall(string MethodName, string InstanceName, string InstanceMethod, IInteropEventInfo AEventInfo) { }
            public bool Unnamed { get { return false; } }
            public bool SaveModule() { return true; }
            public void ValidateEdit() { }
            public IInteropModule InteropModule { get { return Module ?? (Module = new FormModule(FileName)); } }
            FormModule Module;
        }

        /// <summary>The form's module in the IDE: its unit and its form file, each an editor of the file on disk.</summary>
        public class FormModule : IInteropModule
        {
            readonly FileModule[] Editors;
            public FormModule(string FormFileName) { FileName = System.IO.Path.ChangeExtension(FormFileName, ".pas"); Editors = new[] { new FileModule(FileName), new FileModule(FormFileName) }; }
            public int AddNotifier(IInteropModuleNotifier notifier) { return 0; }
            public bool Close(bool forceClosed) { return true; }
            public void RemoveNotifier(int index) { }
            public bool Save(bool changeName, bool forceSave) { return true; }
            public string FileName { get; set; }
            public string FileSystem { get; set; }
            public int ModuleFileCount { get { return Editors.Length; } }
            public Elrevia.Studio.ToolsAPI.IOTAEditor ModuleFileEditor(int index) { return Editors[index]; }
            public Elrevia.Studio.ToolsAPI.IOTAEditor CurrentEditor { get { return Editors[0]; } }
            public void MarkModified() { }
            public int OwnerModuleCount { get { return 0; } }
            public IInteropModule GetOwnerModule(int index) { throw new NotSupportedException(); }
            public void AddService(object serviceHandler) { }
            public void RemoveService(object serviceHandler) { }
            public object GetService(Type serviceType) { return null; }
            // Numbered with the host's projects, since the module service keys them all by HashCode.
            private readonly int hashCode = System.Threading.Interlocked.Increment(ref HostProject.lastHashCode);
            public int HashCode { get { return hashCode; } }
            public void Show() { }
            public void ShowFileName(string fileName) { }
        }

        /// <summary>
        /// [form [component class]]: the component designer made and initialized with the IDE's
        /// design environment; a root of class TForm created for the form's module; a component
        /// from the palette (017's samples package, TGauge when none is named) created on it; the designer's roots and each root's components listed.
        /// </summary>
        public static int FormDesign(string[] args)
        {
            string FormName = args.Length > 0 ? args[0] : "Form1";
            string ComponentClass = args.Length > 1 ? args[1] : "TGauge";
            try
            {
                // The palette hands itself in, then a design package (017's samples) registers its components on it.
                var Palette = new ComponentPalette();
                var PaletteManager = Elrevia.Vcl.Design.Interop.Unit.ComponentPaletteManager ?? new TInteropComponentPaletteManager();
                ((IInteropDotNetComponentPaletteManager)PaletteManager).Initialize(Palette);
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentReg.Unit).TypeHandle);
                var Install = (Elrevia.Studio.ToolsAPI.IOTAPackageInstallService)Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAPackageInstallService));
                Install.GetPackageInformation(typeof(Elrevia.Vcl.Units.RegSamples).Assembly.Location);
                Console.WriteLine("palette: {0}", string.Join(", ", Palette.Components.Values));
                string Qualified = null;
                foreach (var Pair in Palette.Components)
                    if (Pair.Value == ComponentClass || Pair.Value.EndsWith("." + ComponentClass)) Qualified = Pair.Key;
                if (Qualified == null) { Console.Error.WriteLine("no component {0} on the palette", ComponentClass); return 2; }
                var Environment = new DesignEnvironment();
                IInteropComponentDesigner Designer = (IInteropComponentDesigner)TInteropComponentDesigner.MetaClass.Instance.__n44d8890f883820620ec58307();
                Console.WriteLine("component designer made; initialize");
                Designer.Initialize(Environment);
                IComponentDesigner Native = ((IGetComponentDesigner)Designer).ComponentDesigner;
                Console.WriteLine("designer: {0}, extension {1}, active {2}", Native.GetType().Name, Designer.GetExtension(), Designer.Active());
                Console.WriteLine("create root {0} (TForm)", FormName);
                IInteropRoot Root = Designer.CreateRoot(new DesignerModule(FormName + ".dfm"), FormName + ".dfm", false, FormName, "Form", "");
                Console.WriteLine("root {0}: class {1}, ancestor {2}, state {3}", Root.GetRootName(), Root.GetDesignClassName(), Root.GetAncestorName(), Root.GetState());
                Console.WriteLine("create component {0}", ComponentClass);
                Root.CreateComponent(((IInteropDotNetComponentPaletteManager)PaletteManager).FindPaletteItem(Qualified));
                for (int I = 0; I < Designer.GetRootsCount(); I++)
                {
                    IInteropRoot R = Designer[I];
                    Console.WriteLine("root {0}: {1} component(s)", R.GetRootName(), R.GetCompCount());
                    for (int J = 0; J < R.GetCompCount(); J++)
                        Console.WriteLine("  {0}: {1}", R.GetCompName(J), R.GetCompType(J));
                }
                return 0;
            }
            catch (Exception E)
            {
                return Jobs036.Stops(E);
            }
        }
    }
}
