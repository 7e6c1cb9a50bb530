/*
 * Forwards design-time registrations to the component manager held in bib and to an optional
 * profileData recorder, and installs the registration hooks. RegisterComponentClasses adds each
 * class to bib inside a palette update bracket. The other Register methods do nothing unless
 * profileData is set. RegisterProcs assigns the Classes and ActnList hook delegates and creates a
 * TComponentManager. Finalization clears the component hook again.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.IO.IsolatedStorage;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
namespace Elrevia.Vcl.Design.Units
{
    public sealed partial class ComponentReg
    {
        #region ResourceStrings
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sLoadingAssembly = "Elrevia.Vcl.Design.ComponentReg:sLoadingAssembly";
        [global::Elrevia.Delphi.TResourceKeyStringAttribute]
        public const string sFailedAssemblyLoad = "Elrevia.Vcl.Design.ComponentReg:sFailedAssemblyLoad";
        #endregion ResourceStrings
        #region PrivateFields

        /// <summary>
        /// Stays null unless set elsewhere, and every Register method checks it first, so recording
        /// is optional.
        /// </summary>
        internal static TProfileData profileData;
        #endregion PrivateFields
        public static void InitializeComponentManager()
        {
            // The null check lets this be called before bib exists; in that case no designer is
            // initialized.
            if (bib != null)
            {
                bib.InitializeDesigner();
            }
        }
        internal static void RegisterComponentClasses([In] string Msg, [In] params global::Elrevia.Delphi.ClassReference[] CompClasses)
        {
            int I;
            int Count;
            // The service may be absent, so each use of PaletteServices is guarded by the same
            // reference check.
            IOTAPaletteServices PaletteServices = (IOTAPaletteServices)(ElreviaIDE.GetService(typeof(IOTAPaletteServices)));
            if (!object.ReferenceEquals(PaletteServices, null))
            {
                PaletteServices.OnBeginUpdate();
            }
            // The try/finally pairs OnBeginUpdate with OnEndUpdate, so the palette leaves update
            // mode even if AddClass throws partway through the list.
            try
            {
                {
                    int j = 0;
                    Count = (CompClasses != null ? CompClasses.Length : 0) - 1;
                    I = j;
                    if (Count >= I)
                    {
                        do
                        {
                            bib.AddClass(CompClasses[I], Msg);
                            I++;
                        } while (I != Count + 1);
                    }
                }
                // This runs once, after every class is added, with the same page text and the
                // whole array.
                if (profileData != null)
                {
                    profileData.a(Msg, CompClasses);
                }
            }
            finally
            {
                // The same null test as at the start, so OnEndUpdate is only called when
                // OnBeginUpdate was.
                if (!object.ReferenceEquals(PaletteServices, null))
                {
                    PaletteServices.OnEndUpdate();
                }
            }
        }
        internal static void RegisterPropertyEditors([In] params global::Elrevia.Delphi.ClassReference[] b)
        {
            if (profileData != null)
            {
                profileData.a(b);
            }
        }
        internal static void RegisterPropertyMapper(TPropertyMapperFunc b)
        {
            if (profileData != null)
            {
                profileData.LogPropertyMapper(b);
            }
        }
        internal static void RegisterComponentEditor(global::Elrevia.Delphi.ClassReference CompClass, TBaseComponentEditor.ComponentEditorFactory b)
        {
            if (profileData != null)
            {
                profileData.a(CompClass, b);
            }
        }
        internal static void RegisterSelectionEditor(global::Elrevia.Delphi.ClassReference CompClass, TBaseSelectionEditor.SelectionEditorFactory b)
        {
            if (profileData != null)
            {
                profileData.a(CompClass, b);
            }
        }
        internal static void RegisterCustomModule(int b, global::Elrevia.Delphi.ClassReference c, TBaseCustomModule.CustomModuleFactory d)
        {
            if (profileData != null)
            {
                profileData.a(b, c, d);
            }
        }
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static global::Elrevia.Delphi.ClassReference FindComponent([In] string ClassName)
        {
            // Whatever bib.FindComponent returns is passed back unchanged.
            global::Elrevia.Delphi.ClassReference Result = bib.FindComponent(ClassName);
            return Result;
        }
        /// <remarks>
        /// <para>Parameters:</para>
        /// <para>AAssembly: Assembly</para>
        /// <para>Result: Elrevia.Delphi.TPackageAttribute</para>
        /// </remarks>
        public static TPackageAttribute GetPackageAttribute(Assembly AAssembly)
        {
            TPackageAttribute Result;
            // With inherit set to false, only attributes applied directly to the assembly are
            // returned.
            object[] A = AAssembly.GetCustomAttributes(typeof(TPackageAttribute), false);
            // A null or empty result yields null; otherwise the first match is cast, and the cast
            // also yields null if the type does not match.
            if ((A != null ? A.Length : 0) > 0)
            {
                Result = A[0] as TPackageAttribute;
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        public static void Finalization()
        {
            // Only the component hook set in RegisterProcs is reset; the four ActnList hooks keep
            // their values.
            Classes.RegisterComponentsProc = null;
        }
        public static void RegisterProcs()
        {
            // From here on, component registrations routed through Classes reach
            // RegisterComponentClasses.
            Classes.RegisterComponentsProc = new __n06f8e243add22ad7503e2e67(RegisterComponentClasses);
            ActnList.RegisterActionsProc = new RegisterActionsDelegate(VCLEditors.RegActions);
            ActnList.UnRegisterActionsProc = new __n04aba6ba0ebac7832489d9da(VCLEditors.UnRegActions);
            ActnList.EnumRegisteredActionsProc = new EnumRegisteredActionsDelegate(VCLEditors.EnumActions);
            ActnList.CreateActionProc = new CreateActionDelegate(VCLEditors.CreateAction);
            // The new TComponentManager is not kept in any variable here.
            new TComponentManager();
        }
    }
}
