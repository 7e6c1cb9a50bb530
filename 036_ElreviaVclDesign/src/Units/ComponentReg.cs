/*
 * Holds ComponentReg's message resource keys and lazily created shared helpers: a BinaryFormatter
 * and an ini file backed by the IDE base registry key. It also has null-tolerant name helpers and
 * a macro converter for paths. The static constructor forces the class constructors of the units
 * this code depends on. It then registers Finalization and calls RegisterProcs, so the hooks are
 * installed the first time ComponentReg is used. PackageLoadState only declares fields for the
 * state of one package load, including its own profileData, which is separate from the static
 * field of the same name.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.IO.IsolatedStorage;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;

namespace Elrevia.Vcl.Design.Units
{
    public sealed partial class ComponentReg
    {
        #region ResourceStrings
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sGeneralPage = "Elrevia.Vcl.Design.ComponentReg:sGeneralPage";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDuplicateComponentClass = "Elrevia.Vcl.Design.ComponentReg:sDuplicateComponentClass";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadReport = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadReport";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadComponent = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponent";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadPropertyEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyEditor";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadPropertyMapper = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyMapper";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadComponentEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponentEditor";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadSelectionEditor = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadSelectionEditor";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadCustomModule = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadCustomModule";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadNothing = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadNothing";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadDisqualifiedForced = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadDisqualifiedForced";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadQualifiedForced = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadQualifiedForced";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sDemandLoadStateChange = "Elrevia.Vcl.Design.ComponentReg:sDemandLoadStateChange";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentPackages = "Elrevia.Vcl.Design.ComponentReg:sContentPackages";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentComponents = "Elrevia.Vcl.Design.ComponentReg:sContentComponents";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentPropertyEditor = "Elrevia.Vcl.Design.ComponentReg:sContentPropertyEditor";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentPropertyMapper = "Elrevia.Vcl.Design.ComponentReg:sContentPropertyMapper";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentComponentEditor = "Elrevia.Vcl.Design.ComponentReg:sContentComponentEditor";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentSelectionEditor = "Elrevia.Vcl.Design.ComponentReg:sContentSelectionEditor";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentCustomModule = "Elrevia.Vcl.Design.ComponentReg:sContentCustomModule";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sContentDetailed = "Elrevia.Vcl.Design.ComponentReg:sContentDetailed";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sNotDelphiAssembly = "Elrevia.Vcl.Design.ComponentReg:sNotDelphiAssembly";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sRuntimeOnlyPackage = "Elrevia.Vcl.Design.ComponentReg:sRuntimeOnlyPackage";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sFailedtoLoad = "Elrevia.Vcl.Design.ComponentReg:sFailedtoLoad";
        #endregion ResourceStrings
        #region PrivateFields

        /// <summary>
        /// Created on first request by GetFormatter and then shared by all callers.
        /// </summary>
        internal static BinaryFormatter formatter;
        /// <summary>
        /// Created on first request by GetIniFile and then reused, so the registry root is read
        /// only once.
        /// </summary>
        internal static TCustomIniFile iniFile;
        #endregion PrivateFields
        static ComponentReg()
        {
            // The units listed below are initialized before Finalization is registered and before
            // RegisterProcs assigns delegates into the Classes and ActnList hooks.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(IniFiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Interop).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Registry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActnList).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(VCLEditors).TypeHandle);
            // Finalization is queued before RegisterProcs runs, so the component hook set just
            // after it has a matching reset.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            RegisterProcs();
        }
        internal static BinaryFormatter GetFormatter()
        {
            // The first call creates the formatter, and every later call returns that same
            // instance.
            if (formatter == null)
            {
                formatter = new BinaryFormatter();
            }
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter b = formatter;
            return b;
        }
        internal static TCustomIniFile GetIniFile()
        {
            if (object.ReferenceEquals(iniFile, null))
            {
                // The ini file is rooted at the BaseRegistryKey reported by the IDE service, so
                // reads and writes go under that key.
                iniFile = new TRegistryIniFile(((IOTAService)(ElreviaIDE.GetService(typeof(IOTAService)))).BaseRegistryKey);
            }
            TCustomIniFile b = iniFile;
            return b;
        }
        internal static string GetClassName(Elrevia.Delphi.ClassReference b)
        {
            string c;
            // A null reference yields the text "nil" instead of throwing, so the result can go
            // straight into text.
            if (object.ReferenceEquals(b, null) == false)
            {
                c = Elrevia.Delphi.TObjectHelper.ClassName(b);
            }
            else
            {
                c = "nil";
            }
            return c;
        }
        internal static string GetTypeName(Type b)
        {
            string c;
            if (object.ReferenceEquals(b, null) == false)
            {
                // This is the short Name without a namespace, and a null Type gives "nil".
                c = b.Name;
            }
            else
            {
                c = "nil";
            }
            return c;
        }
        /// <summary>
        /// Converts $(NAME) macros in a path into the %NAME% environment variable form.
        /// </summary>
        internal static string ExpandMacros(string b)
        {
            int c;
            int d;
            int e;
            string[] f;
            string g;
            // Pos returns 0 when "$(" does not occur, and then the input is returned unchanged.
            if ((Elrevia.Delphi.Units.System.Pos("$(", b)) == 0)
            {
                g = b;
            }
            else
            {
                g = "";
                // Splitting on "$(" leaves each macro as a piece that starts with its name and ')'.
                f = b.Split(new string[] { "$(" }, StringSplitOptions.None);
                {
                    int j = 0;
                    // e is the index of the last piece. Split returns at least one piece, so the
                    // loop runs at least once.
                    e = ((f != null ? f.Length : 0) - 1);
                    c = j;
                    if (e >= c)
                    {
                        do
                        {
                            // d is the macro name's length, up to the piece's first ')'.
                            d = f[c].IndexOf(')');
                            // A piece after "$(" needs a name to count as a macro; other pieces
                            // are copied through as-is, with their "$(" kept.
                            if ((c > 0) && (d > 0))
                            {
                                // Example: "$(QUAVABEX)\lib" splits into "", "QUAVABEX)\lib" and yields
                                // "%QUAVABEX%\lib".
                                g = g + "%" + f[c].Substring(0, d) + "%" + f[c].Substring(d + 1);
                            }
                            else
                            {
                                // Piece 0 is the text before the first "$(" and gets no prefix. A
                                // later piece with no ')' or with an empty name is restored with
                                // its "$(", so "a$(b" comes back as "a$(b" and "$()x" as "$()x".
                                g += (c > 0 ? "$(" : "") + f[c];
                            }
                            c++;
                        } while (c != e+1);
                    }
                }
            }
            return g;
        }
        /// <summary>
        /// Groups the errors, package information, units, components, cache entries and profile
        /// data for one package load in one object.
        /// </summary>
        private class PackageLoadState
        {
            private EInstalledPackageError packageError;
            private ESilentPackageLoadException silentLoadError;
            private TRegClass regClass;
            private IOTAPackageInformation[] packageInfos;
            private IInternalUnitList unitList;
            private IOTAPackageComponent[] packageComponents;
            private TInstalledPackage installedPackage;
            private TComponentCacheItem cacheItem;
            private TComponentCacheItem[] cacheItems;
            /// <summary>
            /// This is an instance field and is distinct from the static ComponentReg.profileData
            /// that the Register methods check.
            /// </summary>
            private TProfileData profileData;
        }
    }
}
