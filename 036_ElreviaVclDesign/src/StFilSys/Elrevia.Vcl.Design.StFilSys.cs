/*
 * Registers one strings file system object with the IDE's module services, keeps it in static
 * fields, and later removes it by the index the services returned. A separate helper splits a
 * dotted file name into root, component and property names, finds the root in the active designer
 * (opening it if needed) and looks the component up inside it. The static constructor clears the
 * shared instance before running the dependency units' constructors. RegisterN must leave a
 * non-negative index before Unregister will do anything.
 */
namespace Elrevia.Vcl.Design.StFilSys
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Classes;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Design.ComponentDesigner;
    using Elrevia.Vcl.TypInfo;

    public class Unit
    {
        public const string sTStringsFileSystem = "Delphi.TStringsFileSystem";
        public static TStringsFileSystem StringsFileSystem;
        /// <summary>
        /// Holds the same object as StringsFileSystem, typed as object; RegisterN and Unregister
        /// set and clear both together.
        /// </summary>
        public static object StringsFileSystemCounter;
        /// <summary>
        /// A value of -1 means nothing is registered; Unregister checks against it and resets to it
        /// after removal.
        /// </summary>
        public static int StringsFileSystemIndex = -1;
        [TResourceKeyStringAttribute]
        public const string SCantFindProperty = "Elrevia.Vcl.Design.StFilSys:SCantFindProperty";
        [TResourceKeyStringAttribute]
        public const string SStringsPropertyInvalid = "Elrevia.Vcl.Design.StFilSys:SStringsPropertyInvalid";
        [TResourceKeyStringAttribute]
        public const string SUnableToFindComponent = "Elrevia.Vcl.Design.StFilSys:SUnableToFindComponent";
        static Unit()
        {
            StringsFileSystem = null;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.IStreams.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Fills each slot of Parts in order with the text before the next DotSep in the remaining
        /// name, using Delphi's 1-based Pos, Copy and Delete. Example with three slots and a name
        /// of A, B and C joined by DotSep: slot 0 gets A, then A and its separator are deleted,
        /// slot 1 gets B, and slot 2 gets C because no separator remains. A null or empty array
        /// makes the stop value -1, so the loop does not run.
        /// </summary>
        internal static void SplitName([In] string Name, ref string[] Parts)
        {
            int I = 0;
            int LCV = 0;
            string S = Name;
            {
                int stop_1 = (int)((((Parts != null) ? Parts.Length : 0)) - 1);
                for (LCV = (int)(0); (LCV <= stop_1); ++LCV)
                {
                    I = (int)(Elrevia.Delphi.Units.System.Pos(Elrevia.Vcl.TypInfo.Unit.DotSep, S));
                    // Pos returns 0 when the separator is absent, so the whole remaining text
                    // becomes this part.
                    if (I > 0)
                    {
                        Parts[LCV] = Elrevia.Delphi.Units.System.Copy(S, (int)(1), (int)(I - 1));
                    }
                    else
                    {
                        Parts[LCV] = S;
                    }

                    // The remainder is trimmed only between slots, never after the last one is
                    // filled.
                    if (LCV < ((((Parts != null) ? Parts.Length : 0)) - 1))
                    {
                        Elrevia.Delphi.Units.System.Delete(ref S, (int)(1), (int)(I + ((Elrevia.Vcl.TypInfo.Unit.DotSep != null) ? Elrevia.Vcl.TypInfo.Unit.DotSep.Length : 0) - 1));
                    }
                }
            }
        }

        /// <summary>
        /// Expects FileName to be the root, component and property names joined by DotSep.
        /// AComponent is cleared first, so a caller sees null when the root or component is not
        /// found; APropertyName is written only on success and otherwise keeps its incoming value.
        /// </summary>
        internal static void FindPropertyComponent([In] string FileName, ref System.ComponentModel.Component AComponent, ref string APropertyName)
        {
            string[] strs = new string[3];
            AComponent = null;
            Elrevia.Vcl.Design.StFilSys.Unit.SplitName(FileName, ref strs);
            Elrevia.Vcl.Design.ComponentDesigner.IRoot Root = Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner().FindRoot(strs[0]);
            // When the active designer has no root by that name, the environment is asked to open
            // it and the lookup is repeated once; the result can still be null.
            if (Root == null)
            {
                Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner().Environment.OpenRoot(strs[0], false);
                Root = Elrevia.Vcl.Design.ComponentDesigner.Unit.ActiveDesigner().FindRoot(strs[0]);
            }

            if (Root != null)
            {
                AComponent = Elrevia.Vcl.Classes.TComponentHelper.FindComponent(Root.Root, strs[1]);
            }

            if (AComponent != null)
            {
                APropertyName = strs[2];
            }
        }

        /// <summary>
        /// Creates and registers the file system only when none is held and the module services are
        /// available, so repeated calls add it once.
        /// </summary>
        public static void RegisterN()
        {
            Elrevia.Studio.ToolsAPI.IOTAModuleServices ModuleServices = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAModuleServices)) as Elrevia.Studio.ToolsAPI.IOTAModuleServices;
            if ((StringsFileSystem == null) && (ModuleServices != null))
            {
                StringsFileSystem = new TStringsFileSystem();
                StringsFileSystemCounter = StringsFileSystem as object;
                StringsFileSystemIndex = ModuleServices.AddFileSystem(StringsFileSystem as Elrevia.Studio.ToolsAPI.IOTAFileSystem);
                // A negative index means registration failed: both references are cleared so a
                // later call can try again, and the negative index keeps Unregister from acting.
                if (StringsFileSystemIndex < 0)
                {
                    StringsFileSystem = null;
                    StringsFileSystemCounter = null;
                }
            }
        }

        /// <summary>
        /// Removes the file system by the index saved at registration, once; the references are
        /// cleared before removal.
        /// </summary>
        public static void Unregister()
        {
            Elrevia.Studio.ToolsAPI.IOTAModuleServices ModuleServices = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAModuleServices)) as Elrevia.Studio.ToolsAPI.IOTAModuleServices;
            // Without module services nothing is removed and the saved index is kept.
            if ((StringsFileSystemIndex > -1) && (ModuleServices != null))
            {
                StringsFileSystem = null;
                StringsFileSystemCounter = null;
                ModuleServices.RemoveFileSystem(StringsFileSystemIndex);
                StringsFileSystemIndex = -1;
            }
        }

        public static void InitializeUnit()
        {
        }
    }
}
