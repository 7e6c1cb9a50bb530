/*
 * Bridges the native designer objects and their interop counterparts, and holds the lazily created
 * singletons shared by that bridge. InteropRoot wraps a root in a designer that is cached on the
 * root, and NativeRoot unwraps it again. NativeEnvironment and InteropEnvironment do the same for
 * the design environment through one global wrapper. Designer and selection lookups use interface
 * queries through Supports. The static constructor registers Finalization before it calls
 * Initialization. Initialization points DesignIntf's category registration hook at
 * RegisterPropertyInCategory, and Finalization clears that hook again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Studio.Interop;
using Elrevia.Vcl;
using Elrevia.Vcl.ActiveX;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.Designer;
using Elrevia.Vcl.Design.DesignerTypes;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.Design.Interop {
    public class Unit {
        [TResourceKeyString]
        public const string sInvalidCategoryWildcard = "Elrevia.Vcl.Design.Interop:sInvalidCategoryWildcard";
        [TResourceKeyString]
        public const string SNoCaption = "Elrevia.Vcl.Design.Interop:SNoCaption";
        static Unit() {
            #region Requires Unit Initializations
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActiveX.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Designer.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignerTypes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComObj.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentReg.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.ComponentDesigner.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.IStreams.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VCLEditors.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormContainer.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.VclFormDesigner.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.IniFiles.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Masks.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Events.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Proxies.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Registry.Unit).TypeHandle);
            #endregion Requires Unit Initializations
            // Finalization is queued before Initialization runs, so the hook that Initialization
            // installs is always paired with a matching reset.
            Elrevia.Delphi.Units.System.AddFinalization(Finalization);
            Initialization();
        }
        /// <summary>
        /// The Auto charset lets the platform choose the SendMessage variant. SendMessageW below
        /// always binds to the Unicode entry point, and both pass the window handle as a 32-bit
        /// unsigned value.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto), SuppressUnmanagedCodeSecurity]
        internal static extern int SendMessage([Elrevia.Vcl.Windows.HWND] UInt32 hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessageW", CharSet = CharSet.Unicode), SuppressUnmanagedCodeSecurity]
        internal static extern int SendMessageW([Elrevia.Vcl.Windows.HWND] UInt32 hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);
        /// <summary>
        /// This field is public and is not assigned anywhere in this unit.
        /// </summary>
        public static TInteropComponentPaletteManager ComponentPaletteManager;
        /// <summary>
        /// Returns null for a null root. Otherwise the first call creates a TVCLDotNetRootDesigner
        /// and stores it on Root.InteropRoot, and later calls return that same wrapper. Because the
        /// result goes through 'as', a stored object that doesn't implement IInteropRoot comes back
        /// as null.
        /// </summary>
        internal static IInteropRoot InteropRoot([In] IRoot Root) {
            if (Root != null) {
                if (Root.InteropRoot == null) Root.InteropRoot = new TVCLDotNetRootDesigner(Root);
                return Root.InteropRoot as IInteropRoot;
            } else return null;
        }
        internal static IRoot NativeRoot([In] IInteropRoot Root) {
            // Only wrappers of type TVCLDotNetRootDesigner unwrap. Any other implementation, or
            // null, yields null.
            if (Root as object is TVCLDotNetRootDesigner) return (Root as object as TVCLDotNetRootDesigner).Root;
            else return null;
        }
        internal static Elrevia.Vcl.Design.ComponentDesigner.IDesignEnvironment GDesignEnvironment;
        /// <summary>
        /// The first call wraps its argument. Every later call returns the same wrapper and ignores
        /// the environment it is given.
        /// </summary>
        internal static IDesignEnvironment NativeEnvironment([In] IInteropDesignEnvironment Environment) {
            if (GDesignEnvironment == null) GDesignEnvironment = new TDesignEnvironment(Environment);
            return GDesignEnvironment;
        }
        public static IInteropDesignEnvironment InteropEnvironment() {
            // Before NativeEnvironment has run, GDesignEnvironment is null. A type test on null is
            // false, so this returns null.
            return InteropEnvironment(GDesignEnvironment);
        }
        internal static IInteropDesignEnvironment InteropEnvironment([In] IDesignEnvironment Environment) {
            if (Environment as object is TDesignEnvironment) return (Environment as object as TDesignEnvironment).interopEnvironment;
            else return null;
        }
        public static void Finalization() {
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyInCategoryProc = null;
        }
        /// <summary>
        /// Supports queries the designer for IInteropDesignerHolder. If the query fails, or the
        /// holder's designer is not an IInteropComponentDesigner, the result is null.
        /// </summary>
        internal static IInteropComponentDesigner InteropDesigner([In] IComponentDesigner Designer) {
            object Holder;
            if (Elrevia.Vcl.Units.SysUtils.Supports(Designer as object, typeof(IInteropDesignerHolder).TypeHandle, out Holder)) return (Holder as IInteropDesignerHolder).InteropDesigner as IInteropComponentDesigner;
            else return null;
        }
        internal static IDesignerSelections NativeSelections([In] IInteropDesignerSelections Selections) {
            object Getter;
            // Like InteropDesigner, this returns null when the query for IGetDesignerSelections
            // fails.
            if (Elrevia.Vcl.Units.SysUtils.Supports(Selections as object, typeof(IGetDesignerSelections).TypeHandle, out Getter)) return (Getter as IGetDesignerSelections).DesignerSelections;
            else return null;
        }
        internal static TPropertyCategoryList GCategoryList;
        /// <summary>
        /// The category list is created on first use. A filter is added only when FindCategory
        /// finds the name, so a registration for an unknown category has no effect.
        /// </summary>
        internal static void RegisterPropertyInCategory([In] string CategoryName, [TAliasType(typeof(TClass))] Elrevia.Delphi.ClassReference ComponentClass, System.Type PropertyType, [In] string PropertyName) {
            if (GCategoryList == null) GCategoryList = new TPropertyCategoryList();
            TPropertyCategory Category = GCategoryList.FindCategory(CategoryName);
            if (Category != null) Category.Add(new TComponentPropertyFilter(PropertyName, ComponentClass, PropertyType));
        }
        internal static IInteropPropInspSettings GPropInspSettings;
        internal static IInteropPropInspSettings PropInspSettings() {
            // The settings are fetched from the host application once and cached. Later calls
            // don't consult the host again.
            if (GPropInspSettings == null) GPropInspSettings = (InteropHostApplication.HostApplication as IInteropHostApplication).PropInspServices.PropertySettings;
            return GPropInspSettings;
        }
        public static void Initialization() {
            Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyInCategoryProc = RegisterPropertyInCategory;
        }
    }
}
