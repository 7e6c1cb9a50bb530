/*
 * Connects the component library's registration hooks to the IDE's design-time services. The
 * static constructor registers Finalization and calls RegisterVclHooks, which points the Classes
 * and ActnList procedure hooks at this class and at VCLEditors. RegisterComponents adds each class
 * to ComponentManager between palette begin and end update calls, then passes the whole batch to
 * CurrentProfile. The other Register methods only forward to CurrentProfile and do nothing while
 * it is null. Helpers lazily create a shared BinaryFormatter and a registry-backed ini file,
 * format names of possibly null classes and types, and rewrite $(NAME) references as %NAME%.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;
using System.ComponentModel;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Reflection;

namespace Elrevia.Vcl.Design.Units
{
    using Classes = Elrevia.Vcl.Units.Classes;
    using IniFiles = Elrevia.Vcl.Units.IniFiles;
    using TypInfo = Elrevia.Vcl.Units.TypInfo;

    using SysUtils = Elrevia.Vcl.Units.SysUtils;
    using Registry = Elrevia.Vcl.Units.Registry;
    using ActnList = Elrevia.Vcl.Units.ActnList;


    public sealed partial class ComponentReg
    {
        /// <summary>
        /// Resource keys: each value is this class's full name, a colon, and the constant's own
        /// name.
        /// </summary>
        [TResourceKeyString]
        public const string sGeneralPage = "Elrevia.Vcl.Design.ComponentReg:sGeneralPage";
        [TResourceKeyString]
        public const string sDuplicateComponentClass = "Elrevia.Vcl.Design.ComponentReg:sDuplicateComponentClass";
        [TResourceKeyString]
        public const string sDemandLoadReport = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadReport";
        [TResourceKeyString]
        public const string sDemandLoadComponent = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponent";
        [TResourceKeyString]
        public const string sDemandLoadPropertyEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyEditor";
        [TResourceKeyString]
        public const string sDemandLoadPropertyMapper = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyMapper";
        [TResourceKeyString]
        public const string sDemandLoadComponentEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponentEditor";
        [TResourceKeyString]
        public const string sDemandLoadSelectionEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadSelectionEditor";
        [TResourceKeyString]
        public const string sDemandLoadCustomModule = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadCustomModule";
        [TResourceKeyString]
        public const string sDemandLoadNothing = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadNothing";
        [TResourceKeyString]
        public const string sDemandLoadDisqualifiedForced = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadDisqualifiedForced";
        [TResourceKeyString]
        public const string sDemandLoadQualifiedForced = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadQualifiedForced";
        [TResourceKeyString]
        public const string sDemandLoadStateChange = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadStateChange";
        [TResourceKeyString]
        public const string sContentPackages = "Elrevia.Vcl.Design.ComponentReg:sContentPackages";
        [TResourceKeyString]
        public const string sContentComponents = "Elrevia.Vcl.Design.ComponentReg:sContentComponents";
        [TResourceKeyString]
        public const string sContentPropertyEditor = "Elrevia.Vcl.Design.ComponentReg:sContentPropertyEditor";
        [TResourceKeyString]
        public const string sContentPropertyMapper = "Elrevia.Vcl.Design.ComponentReg:sContentPropertyMapper";
        [TResourceKeyString]
        public const string sContentComponentEditor = "Elrevia.Vcl.Design.ComponentReg:sContentComponentEditor";
        [TResourceKeyString]
        public const string sContentSelectionEditor = "Elrevia.Vcl.Design.ComponentReg:sContentSelectionEditor";
        [TResourceKeyString]
        public const string sContentCustomModule = "Elrevia.Vcl.Design.ComponentReg:sContentCustomModule";
        [TResourceKeyString]
        public const string sContentDetailed = "Elrevia.Vcl.Design.ComponentReg:sContentDetailed";
        [TResourceKeyString]
        public const string sNotDelphiAssembly = "Elrevia.Vcl.Design.ComponentReg:sNotDelphiAssembly";
        [TResourceKeyString]
        public const string sRuntimeOnlyPackage = "Elrevia.Vcl.Design.ComponentReg:sRuntimeOnlyPackage";
        [TResourceKeyString]
        public const string sFailedtoLoad = "Elrevia.Vcl.Design.ComponentReg:sFailedtoLoad";
        [TResourceKeyString]
        public const string sLoadingAssembly = "Elrevia.Vcl.Design.ComponentReg:sLoadingAssembly";
        [TResourceKeyString]
        public const string sFailedAssemblyLoad = "Elrevia.Vcl.Design.ComponentReg:sFailedAssemblyLoad";

        /// <summary>
        /// Receives registrations as they arrive. While it is null, every Register method except
        /// RegisterComponents drops its input, and RegisterComponents still feeds ComponentManager.
        /// </summary>
        internal static TProfileData CurrentProfile;

        /// <summary>
        /// Runs once before the class is first used, so the hooks are installed before any
        /// registration can be routed here.
        /// </summary>
        static ComponentReg()
        {
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            RegisterVclHooks();
        }
    
        internal static System.Runtime.Serialization.Formatters.Binary.BinaryFormatter GFormatter;

        /// <summary>
        /// Creates the formatter on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        internal static System.Runtime.Serialization.Formatters.Binary.BinaryFormatter Formatter()
        {
            if (GFormatter == null)
                GFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            return GFormatter;
        }

        internal static TCustomIniFile GAppIniFile;

        /// <summary>
        /// On the first call, gets the IDE's IOTAService and wraps its BaseRegistryKey in a
        /// TRegistryIniFile. Later calls reuse that object, so a base key that changes afterwards
        /// is not picked up.
        /// </summary>
        internal static TCustomIniFile AppIniFile()
        {
            if (GAppIniFile == null)
                GAppIniFile = new TRegistryIniFile(((Elrevia.Studio.ToolsAPI.IOTAService)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)))).BaseRegistryKey);

            return GAppIniFile;
        }

        /// <summary>
        /// Returns "nil" for a null class so callers can put the result straight into text.
        /// </summary>
        internal static string GetClassName([TAliasType(typeof(ClassReference))]ClassReference AClass)
        {
            if (AClass != null)
                return Elrevia.Delphi.TObjectHelper.ClassName(AClass);
            return "nil";
        }

        /// <summary>
        /// Same null handling as GetClassName, for a Type.
        /// </summary>
        internal static string GetTypeName(Type TypeInfo)
        {
            if (TypeInfo != null)
                return TypeInfo.Name;
            return "nil";
        }

        /// <summary>
        /// Rewrites each $(NAME) as %NAME%. Example: "$(QUAVABEX)\bin" splits on "$(" into "",
        /// "QUAVABEX)\bin", which yields "%QUAVABEX%\bin".
        /// </summary>
        internal static string ConvertEnvVars(string str)
        {
            int J;
            int K;
            int Len;
            string[] SplitStr;
            string Result;

            // Pos returns 0 when "$(" is absent, and the input is then returned unchanged.
            if (Elrevia.Delphi.Units.System.Pos("$(", str) == 0)
                Result = str;
            else
            {
                Result = "";
                SplitStr = str.Split(new string[] { "$(" }, StringSplitOptions.None);
                // K is the last index. Split always yields at least one piece, so K is at least 0
                // and the loop runs.
                K = (SplitStr == null ? 0 : SplitStr.Length) - 1;
                J = 0;
                if (K >= J)
                    do
                    {
                        // Example: "a$(X" gives pieces "a" and "X". "X" has no ')' (Len -1), so
                        // the result is "a$(X". For "$()", the piece ")" has Len 0 and is kept as
                        // "$()".
                        Len = SplitStr[J].IndexOf(')');
                        // Only a piece that follows "$(" and has a non-empty name before its first ')'
                        // becomes %name% plus the rest. Other pieces are copied, with "$(" kept.
                        if ((J > 0) && (Len > 0))
                            Result = Result + "%" + SplitStr[J].Substring(0, Len) + "%" + SplitStr[J].Substring(Len + 1);
                        else
                            Result = Result + (J > 0 ? "$(" : "") + SplitStr[J];
                    }
                    while (J++ != K);
            }
            return Result;
        }

        public static void InitializeComponentManager()
        {
            if (ComponentManager != null)
                ComponentManager.Initialize();
        }

        internal static void RegisterComponents([In]string Page, [In]params ClassReference[] ComponentClasses)
        {
            int I;
            Elrevia.Studio.ToolsAPI.IOTAPaletteServices PaletteServices;
            PaletteServices = (Elrevia.Studio.ToolsAPI.IOTAPaletteServices)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAPaletteServices)));
            // Bracketing the additions with begin and end update lets the palette handle the batch
            // together rather than once per class.
            if (PaletteServices != null)
                PaletteServices.OnBeginUpdate();
            try
            {
                // A null array gives I = -1, so no class is added. CurrentProfile still receives
                // the null array.
                I = (ComponentClasses != null ? ComponentClasses.Length : 0) - 1;
                for (var J = 0; J <= I; J++)
                    ComponentManager.AddClass(ComponentClasses[J], Page);
                // The profile gets the whole batch and its page only after ComponentManager has
                // each class.
                if (CurrentProfile != null)
                    CurrentProfile.RegisterComponents(Page, ComponentClasses);
            }
            finally
            {
                // Runs in finally, so end update is called even when AddClass throws partway
                // through the batch.
                if (PaletteServices != null)
                    PaletteServices.OnEndUpdate();
            }
        }

        internal static void RegisterNoIcon([In]params ClassReference[] ComponentClasses)
        {
            // Forwards the classes as one batch. Nothing is recorded without a profile.
            if (CurrentProfile != null)
                CurrentProfile.RegisterNoIcon(ComponentClasses);
        }

        /// <summary>
        /// Forwards the mapper function to the profile unchanged.
        /// </summary>
        internal static void RegisterPropertyMapper(TPropertyMapperFunc PropertyMapperFunc)
        {
            if (CurrentProfile != null)
                CurrentProfile.RegisterPropertyMapper(PropertyMapperFunc);
        }

        /// <summary>
        /// Pairs the class with its editor factory. The pair is only kept by the profile.
        /// </summary>
        internal static void RegisterComponentEditor([TAliasType(typeof(ClassReference))]ClassReference ComponentClass, TBaseComponentEditor.ComponentEditorFactory ComponentEditor)
        {
            if (CurrentProfile != null)
                CurrentProfile.RegisterComponentEditor(ComponentClass, ComponentEditor);
        }

        internal static void RegisterSelectionEditor([TAliasType(typeof(ClassReference))]ClassReference AClass, TBaseSelectionEditor.SelectionEditorFactory AEditor)
        {
            if (CurrentProfile != null)
                CurrentProfile.RegisterSelectionEditor(AClass, AEditor);
        }

        /// <summary>
        /// Group is passed through untouched. Its meaning is left to the profile.
        /// </summary>
        internal static void RegisterCustomModule(int Group, [TAliasType(typeof(ClassReference))]ClassReference ComponentBaseClass, TBaseCustomModule.CustomModuleFactory CustomModuleClass)
        {
            if (CurrentProfile != null)
                CurrentProfile.RegisterCustomModule(Group, ComponentBaseClass, CustomModuleClass);
        }

        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference FindComponent([In]string ClassName)
        {
            ClassReference Result;
            // Lookup is entirely ComponentManager's, including what it returns for an unknown
            // name.
            Result = ComponentManager.FindComponent(ClassName);
            return Result;
        }

        public static TPackageAttribute GetPackageAttribute(Assembly AAssembly)
        {
            TPackageAttribute Result;
            // Attributes are read from the assembly alone (inherit false). Only the first match is
            // used, and null is returned when there is none.
            var Attributes = (object[])AAssembly.GetCustomAttributes(typeof(TPackageAttribute), false);
            if ((Attributes != null ? Attributes.Length : 0) > 0)
                Result = Attributes[0] as TPackageAttribute;
            else
                Result = null;
            return Result;
        }

        public static void Finalization()
        {
            // Only RegisterComponentsProc is reset here. The ActnList procedures set in
            // RegisterVclHooks keep their values.
            Classes.RegisterComponentsProc = null;
        }

        public static void RegisterVclHooks()
        {
            // After this, component registrations raised through Classes come to
            // RegisterComponents above, and action registration, unregistration, enumeration and
            // creation go to VCLEditors.
            Classes.RegisterComponentsProc = new Elrevia.Vcl.RegisterComponentsHandler(RegisterComponents);
            ActnList.RegisterActionsProc = new Elrevia.Vcl.RegisterActionsHandler(VCLEditors.RegActions);
            ActnList.UnRegisterActionsProc = new Elrevia.Vcl.UnregisterActionsHandler(VCLEditors.UnRegActions);
            ActnList.EnumRegisteredActionsProc = new Elrevia.Vcl.EnumRegisteredActionsHandler(VCLEditors.EnumActions);
            ActnList.CreateActionProc = new Elrevia.Vcl.CreateActionHandler(VCLEditors.CreateAction);
            new TComponentManager();
        }
    }
}
