/*
 * Converts between the designer's own interfaces and their interop counterparts, and keeps a few
 * process-wide objects. Roots and the design environment are wrapped in adapters built on first
 * request and cached, either on the root itself or in the static DesignEnvironment field. The
 * reverse conversions unwrap only those adapter types and give null for anything else. Designers
 * and selections are converted by asking the object for a holder interface through
 * SysUtils.Supports. The static constructor installs RegisterPropertyInCategory as
 * DesignIntf.RegisterPropertyInCategoryProc, and Finalization clears it again.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;

namespace Elrevia.Vcl.Design.Units
{
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;

public sealed class Interop
{
    
    /// <summary>
    /// CharSet.Auto resolves to the wide entry point on current Windows, while SendMessageW names
    /// the Unicode entry point directly.
    /// </summary>
    [DllImport ("user32.dll", EntryPoint="SendMessage", CharSet=CharSet.Auto)]
    [SuppressUnmanagedCodeSecurity]
    [return: THandle]
    internal static extern IntPtr SendMessage(
        [THandle] IntPtr hWnd, 
        uint Msg, 
        [THandle] IntPtr wParam, 
        [THandle] IntPtr lParam);

    [SuppressUnmanagedCodeSecurity]
    [DllImport ("user32.dll", EntryPoint="SendMessageW", CharSet=CharSet.Unicode)]
    [return: THandle]
    internal static extern IntPtr SendMessageW(
        [THandle] IntPtr hWnd, 
        uint Msg, 
        [THandle] IntPtr wParam, 
        [THandle] IntPtr lParam);

    static Interop()
    {
        InstallRegisterPropertyProc();
    }

    internal static IInteropRoot RootToInteropRoot([In] IRoot ARoot)
    {
        IInteropRoot result;
        // A null root gives null. Otherwise the adapter is built once and stored on the root, so
        // repeated calls return the same TVCLDotNetRootDesigner.
        if (ARoot != null)
        {
            if (ARoot.InteropRoot == null)
            {
                ARoot.InteropRoot = new TVCLDotNetRootDesigner(ARoot);
            }
            result = (IInteropRoot)ARoot.InteropRoot;
        }
        else
        {
            result = null;
        }
        return result;
    }
    internal static IRoot InteropRootToRoot([In] IInteropRoot ARoot)
    {
        IRoot result;
        // Only adapters made by RootToInteropRoot map back; a null or any other IInteropRoot
        // implementation gives null.
        if ((object)ARoot is TVCLDotNetRootDesigner)
        {
            result = ((object)ARoot as TVCLDotNetRootDesigner).Root;
        }
        else
        {
            result = null;
        }
        return result;
    }

    internal static IDesignEnvironment DesignEnvironment;
    internal static CategoryRegistry GCategories;
    [TResourceKeyString]
    public const string SNoCaption = "Elrevia.Vcl.Design.Interop:SNoCaption";
    [TResourceKeyString]
    public const string sInvalidCategoryWildcard = "Elrevia.Vcl.Design.Interop:sInvalidCategoryWildcard";
    internal static IDesignEnvironment InteropDEToDE([In] IInteropDesignEnvironment AInteropDesignEnvironment)
    {
        // The first call's argument decides the cached adapter; later calls return that adapter
        // and ignore their own argument.
        if (DesignEnvironment == null)
        {
            DesignEnvironment = new DesignEnvironmentAdapter(AInteropDesignEnvironment);
        }
        IDesignEnvironment result = DesignEnvironment;
        return result;
    }
    internal static IInteropDesignEnvironment DEToInteropDE([In] IDesignEnvironment ADesignEnvironment)
    {
        IInteropDesignEnvironment result;
        if ((object)ADesignEnvironment is DesignEnvironmentAdapter)
        {
            result = ((object)ADesignEnvironment as DesignEnvironmentAdapter).FInteropDesignEnvironment;
        }
        else
        {
            result = null;
        }
        return result;
    }

    internal static IInteropComponentDesigner DesignerToInteropDesigner([In] IComponentDesigner AComponentDesigner)
    {
        object _Temp1 = AComponentDesigner;
        // Supports yields true and hands the holder back through the out parameter when the
        // designer exposes IInteropDesignerHolder; a designer without it gives null.
        bool _supports_result = SysUtils.Supports(_Temp1, typeof(IInteropDesignerHolder).TypeHandle, out object _out_interface);
        IInteropDesignerHolder x = _out_interface as IInteropDesignerHolder;
        IInteropComponentDesigner result;
        if (_supports_result)
        {
            // This is a direct cast, so an InteropDesigner that doesn't implement
            // IInteropComponentDesigner throws InvalidCastException instead of yielding null.
            result = (IInteropComponentDesigner)x.InteropDesigner;
        }
        else
        {
            result = null;
        }
        return result;
    }
    internal static IDesignerSelections InteropSelectionToSelection([In] IInteropDesignerSelections AInteropSelection)
    {
        object _Temp3 = AInteropSelection;
        bool _supports_result = SysUtils.Supports(_Temp3, typeof(IGetDesignerSelections).TypeHandle, out object _out_interface);
        IGetDesignerSelections x = _out_interface as IGetDesignerSelections;
        IDesignerSelections result;
        if (_supports_result)
        {
            result = x.DesignerSelections;
        }
        else
        {
            result = null;
        }
        return result;
    }
    internal static void RegisterPropertyInCategory([In] string CategoryName, [TAliasType(typeof(ClassReference))] ClassReference ComponentClass, Type PropertyType, [In] string PropertyName)
    {
        // The registry is created lazily. When FindCategory gives null, the filter is dropped
        // without any error.
        if (GCategories == null)
        {
            GCategories = new CategoryRegistry();
        }
        FilterCollection Category = GCategories.FindCategory(CategoryName);
        if (Category != null)
        {
            Category.Add(new PropertyFilter(PropertyName, ComponentClass, PropertyType));
        }
    }
    internal static Elrevia.Studio.Interop.IInteropPropInspSettings GSettings;
    internal static Elrevia.Studio.Interop.IInteropPropInspSettings PropSettings()
    {
        // The settings are fetched from the host application on the first call and cached, so a
        // later change to the host's PropertySettings reference isn't picked up.
        if (GSettings == null)
        {
            GSettings = ((Elrevia.Studio.Interop.IInteropHostApplication)Elrevia.Studio.Interop.InteropHostApplication.HostApplication).PropInspServices.PropertySettings;
        }

        Elrevia.Studio.Interop.IInteropPropInspSettings result = GSettings;
        return result;
    }
    public static IInteropDesignEnvironment InteropEnvironment()
    {
        // This gives null until InteropDEToDE has run, because DesignEnvironment starts null and
        // DEToInteropDE maps null to null.
        IInteropDesignEnvironment result = DEToInteropDE(Elrevia.Vcl.Design.Units.Interop.DesignEnvironment);
        return result;
    }

    public static bool DesignerInitialized;
    public static TInteropComponentPaletteManager ComponentPaletteManager;
    /// <summary>
    /// Undoes InstallRegisterPropertyProc; calling InstallRegisterPropertyProc again restores the
    /// hook.
    /// </summary>
    public static void Finalization()
    {
        DesignIntf.RegisterPropertyInCategoryProc = null;
    }

    public static void InstallRegisterPropertyProc()
    {
        DesignIntf.RegisterPropertyInCategoryProc = new TRegisterPropertyInCategoryProc(RegisterPropertyInCategory);
    }
}

}
