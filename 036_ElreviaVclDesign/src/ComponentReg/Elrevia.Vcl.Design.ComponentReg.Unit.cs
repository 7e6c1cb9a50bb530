/*
 * Registers component classes with the IDE palette and with optional profile data, and hands out
 * lazily created shared helpers. The static constructor first forces the class constructors of the
 * units it depends on to run. It then queues Finalization and calls Initialization, which points
 * registration and action hooks held by other units at this unit and at VCLEditors, so that later
 * registration calls arrive here. RegisterComponents adds each class to ComponentManager under a
 * page inside a palette update bracket. The Profile methods forward to profileData only when it is
 * set. Small string helpers format class and type names and rewrite $(NAME) path references.
 */
namespace Elrevia.Vcl.Design.ComponentReg
{
    public partial class Unit {
        /// <summary>
        /// Each constant's value is its unit's namespace, a colon and the constant's own name, and
        /// the attribute marks it as a resource string key rather than display text.
        /// </summary>
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sGeneralPage = "Elrevia.Vcl.Design.ComponentReg:sGeneralPage";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDuplicateComponentClass = "Elrevia.Vcl.Design.ComponentReg:sDuplicateComponentClass";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadReport = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadReport";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadComponent = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponent";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadPropertyEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyEditor";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadPropertyMapper = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyMapper";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadComponentEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponentEditor";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadSelectionEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadSelectionEditor";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadCustomModule = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadCustomModule";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadNothing = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadNothing";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadDisqualifiedForced = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadDisqualifiedForced";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadQualifiedForced = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadQualifiedForced";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadStateChange = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadStateChange";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentPackages = "Elrevia.Vcl.Design.ComponentReg:sContentPackages";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentComponents = "Elrevia.Vcl.Design.ComponentReg:sContentComponents";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentPropertyEditor = "Elrevia.Vcl.Design.ComponentReg:sContentPropertyEditor";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentPropertyMapper = "Elrevia.Vcl.Design.ComponentReg:sContentPropertyMapper";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentComponentEditor = "Elrevia.Vcl.Design.ComponentReg:sContentComponentEditor";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentSelectionEditor = "Elrevia.Vcl.Design.ComponentReg:sContentSelectionEditor";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentCustomModule = "Elrevia.Vcl.Design.ComponentReg:sContentCustomModule";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentDetailed = "Elrevia.Vcl.Design.ComponentReg:sContentDetailed";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sNotDelphiAssembly = "Elrevia.Vcl.Design.ComponentReg:sNotDelphiAssembly";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sRuntimeOnlyPackage = "Elrevia.Vcl.Design.ComponentReg:sRuntimeOnlyPackage";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sFailedtoLoad = "Elrevia.Vcl.Design.ComponentReg:sFailedtoLoad";
        /// <summary>
        /// Stays null until GetBinaryFormatter first runs; that call creates it and every later
        /// call returns the same instance.
        /// </summary>
        internal static System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter;
        /// <summary>
        /// Stays null until GetIniFile first runs; the cached object then serves every later call.
        /// </summary>
        internal static Elrevia.Vcl.IniFiles.TCustomIniFile iniFile;
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sLoadingAssembly = "Elrevia.Vcl.Design.ComponentReg:sLoadingAssembly";
        [Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sFailedAssemblyLoad = "Elrevia.Vcl.Design.ComponentReg:sFailedAssemblyLoad";
        /// <summary>
        /// Nothing in this file assigns this; while it is null the Profile methods and the
        /// profiling step of RegisterComponents do nothing.
        /// </summary>
        internal static TProfileData profileData;

        /// <summary>
        /// The dependent units' class constructors run here, before Initialization writes into
        /// their hook fields, so their static setup is already done when the hooks are replaced.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.IniFiles.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Interop.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLEditors.Unit).TypeHandle);
            // Finalization is queued before Initialization runs, so it is registered even if
            // Initialization throws.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            Initialization();
        }

        /// <summary>
        /// Creates the formatter on the first call and returns that same object on every later
        /// call.
        /// </summary>
        internal static System.Runtime.Serialization.Formatters.Binary.BinaryFormatter GetBinaryFormatter()
        {
            if (binaryFormatter == null) binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            return binaryFormatter;
        }

        internal static Elrevia.Vcl.IniFiles.TCustomIniFile GetIniFile()
        {
            // The registry ini file is rooted at the IDE service's base key as it reads on the
            // first call; that key is not read again for the life of the cached object.
            if (iniFile == null) iniFile = new Elrevia.Vcl.Registry.TRegistryIniFile((Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAService)) as Elrevia.Studio.ToolsAPI.IOTAService).BaseRegistryKey);
            return iniFile;
        }

        /// <summary>
        /// Returns the text "nil" for a null reference, so callers can build messages without a
        /// null check.
        /// </summary>
        internal static string ClassNameOf([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference classRef) {
            if (classRef != null) return Elrevia.Delphi.TObjectHelper.ClassName(classRef); else return "nil";
        }

        /// <summary>
        /// Returns the text "nil" for a null type, the same convention ClassNameOf uses.
        /// </summary>
        internal static string TypeNameOf(System.Type type) {
            if (type != null) return type.Name; else return "nil";
        }

        /// <summary>
        /// Rewrites $(NAME) references into %NAME% form. For example "$(QUAVABEX)\bin" splits on "$("
        /// into "" and "QUAVABEX)\bin", and gives "%QUAVABEX%\bin".
        /// </summary>
        internal static string ConvertEnvironmentVariables(string path)
        {
            int index, length, last;
            string[] parts;
            string result = "";
            string source = path;
            // StringSplitOptions.None keeps empty entries, so parts[0] is always the text before
            // the first "$(" (empty when the path starts with it) and is copied unchanged.
            // Example: "a$(X)b$(Y" gives "a", "X)b" and "Y", which become "a", "%X%b" and "$(Y",
            // so the result is "a%X%b$(Y". A part such as ")" from "$()" has its ')' at 0 and is
            // copied back as "$()".
            parts = source.Split(new string[] { "$(" }, System.StringSplitOptions.None);
            int first = 0;
            // Split never returns null, so last is Length - 1; it is raised to Length before the
            // loop so the do/while stops once index reaches it, covering parts 0 through Length -
            // 1.
            last = (parts != null ? parts.Length : 0) - 1;
            index = first;
            if (last >= index)
            {
                last++;
                do
                {
                    string part = parts[index];
                    length = part.IndexOf(')');
                    // A part after "$(" with a name before its first ')' gives %name% and the rest;
                    // other parts are copied, with their "$(" kept.
                    if ((index > 0) && (length > 0)) result = result + "%" + part.Substring(0, length) + "%" + part.Substring(length + 1); else result += (index > 0 ? "$(" : "") + part;
                    index++;
                }
                while (index != last);
            }
            return result;
        }

        /// <summary>
        /// Installed as Classes.RegisterComponentsProc by Initialization. OnEndUpdate runs in the
        /// finally block, so the palette update that OnBeginUpdate opened is closed even if
        /// AddClass throws. Without a palette service the classes are still added, just without the
        /// bracket.
        /// </summary>
        internal static void RegisterComponents([System.Runtime.InteropServices.In] string page, [System.Runtime.InteropServices.In] params Elrevia.Delphi.ClassReference[] classes)
        {
            int last, index;
            Elrevia.Studio.ToolsAPI.IOTAPaletteServices paletteServices = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAPaletteServices)) as Elrevia.Studio.ToolsAPI.IOTAPaletteServices;
            if (paletteServices != null) paletteServices.OnBeginUpdate();
            try
            {
                int first = 0;
                last = (classes != null ? classes.Length : 0) - 1;
                index = first;
                // With a null or empty classes array the loop is skipped, but profileData is still
                // called with that same array.
                if (last >= index)
                {
                    last++;
                    do
                    {
                        // Classes are added in array order, each under the given page, and all of
                        // them are added before the profile data records the batch.
                        ComponentManager.AddClass(classes[index], page);
                        index++;
                    }
                    while (index != last);
                }
                if (profileData != null) profileData.RegisterComponents(page, classes);
            }
            finally
            {
                if (paletteServices != null) paletteServices.OnEndUpdate();
            }
        }

        /// <summary>
        /// Hands the classes to profileData's RegisterNoIcon; a no-op while profileData is null, as
        /// in each Profile method below.
        /// </summary>
        internal static void ProfileClasses([System.Runtime.InteropServices.In] params Elrevia.Delphi.ClassReference[] classes)
        {
            if (profileData != null) profileData.RegisterNoIcon(classes);
        }

        /// <summary>
        /// Passes the mapper function to profileData unchanged.
        /// </summary>
        internal static void ProfilePropertyMapper(Elrevia.Vcl.Design.DesignIntf.TPropertyMapperFunc mapper) {
            if (profileData != null) profileData.RegisterPropertyMapper(mapper);
        }

        /// <summary>
        /// Records the component class and its editor class as a pair in profileData.
        /// </summary>
        internal static void ProfileComponentEditor([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Classes.TComponentClass))] Elrevia.Delphi.ClassReference componentClass, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Design.DesignIntf.TComponentEditorClass))] Elrevia.Vcl.Design.DesignIntf.TBaseComponentEditor.bu editorClass) {
            if (profileData != null) profileData.RegisterComponentEditor(componentClass, editorClass);
        }

        internal static void ProfileSelectionEditor([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))] Elrevia.Delphi.ClassReference componentClass, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Design.DesignIntf.TSelectionEditorClass))] Elrevia.Vcl.Design.DesignIntf.TBaseSelectionEditor.bv editorClass) {
            if (profileData != null) profileData.RegisterSelectionEditor(componentClass, editorClass);
        }

        /// <summary>
        /// Records the group number with the component and module classes in profileData.
        /// </summary>
        internal static void ProfileCustomModule(int group, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Classes.TComponentClass))] Elrevia.Delphi.ClassReference componentClass, [Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.Design.DesignIntf.TCustomModuleClass))] Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.bw moduleClass) {
            if (profileData != null) profileData.RegisterCustomModule(group, componentClass, moduleClass);
        }

        /// <summary>
        /// The lookup by class name is left entirely to ComponentManager.
        /// </summary>
        public static Elrevia.Delphi.ClassReference FindComponent([System.Runtime.InteropServices.In] string ClassName) => ComponentManager.FindComponent(ClassName);
        /// <summary>
        /// Inherited attributes are ignored because of the false argument. When the assembly
        /// carries several such attributes the first is returned, and when it carries none the
        /// result is null.
        /// </summary>
        public static Elrevia.Delphi.TPackageAttribute GetPackageAttribute(System.Reflection.Assembly AAssembly)
        {
            object[] attributes = AAssembly.GetCustomAttributes(typeof(Elrevia.Delphi.TPackageAttribute), false);
            if ((attributes != null ? attributes.Length : 0) > 0) return attributes[0] as Elrevia.Delphi.TPackageAttribute; else return null;
        }

        /// <summary>
        /// Finalization resets only RegisterComponentsProc to null; the four action hooks set in
        /// Initialization are not touched here.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = null;
            }
            finally
            {
            }
        }

        public static void Initialization()
        {
            // RegisterComponentsProc routes component registration to RegisterComponents. The four
            // action hooks are routed to the register, unregister, enumerate and create functions
            // of VCLEditors.
            Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = new Elrevia.Vcl.Classes.TRegisterComponentsProc(RegisterComponents);
            Elrevia.Vcl.ActnList.Unit.RegisterActionsProc = new Elrevia.Vcl.ActnList.__n5282dcb73b7e25acd120ba7d(Elrevia.Vcl.Design.VCLEditors.Unit.RegActions);
            Elrevia.Vcl.ActnList.Unit.UnRegisterActionsProc = new Elrevia.Vcl.ActnList.__n61fe8b8c67aa6043a72eb7fa(Elrevia.Vcl.Design.VCLEditors.Unit.UnRegActions);
            Elrevia.Vcl.ActnList.Unit.EnumRegisteredActionsProc = new Elrevia.Vcl.ActnList.__n7beff57ffbf3c00215af96d5(Elrevia.Vcl.Design.VCLEditors.Unit.EnumActions);
            Elrevia.Vcl.ActnList.Unit.CreateActionProc = new Elrevia.Vcl.ActnList.__n70abf4b4c7bcb25c2806b24e(Elrevia.Vcl.Design.VCLEditors.Unit.CreateAction);
            // A TComponentManager is constructed here; the new instance is not assigned to
            // anything in this method.
            new TComponentManager();
        }
    }
}
