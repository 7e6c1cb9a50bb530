/*
 * Marker attributes with no members. Each goes on a field, parameter, return value or property
 * whose int, uint or IntPtr holds a Win32 handle or HRESULT, as [HWND] does on
 * tagCOMPAREITEMSTRUCT.hwndItem. The interop marshaler does not read custom attributes, so a tag
 * changes nothing about how the value crosses to native code; only code that reflects over the
 * members sees it. AttributeUsage leaves AllowMultiple and Inherited at their defaults, so a
 * target takes at most one of each.
 */
using System;

namespace Elrevia.Vcl.Windows
{
    // Markers of the Windows unit's handle and result types: the value is held in a plain
    // integer or IntPtr, and the attribute names the Win32 type it stands for.

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HRESULTAttribute : Attribute
    {
    }

    /// <summary>
    /// Tags a general kernel object handle, as distinct from the window, module and GDI kinds
    /// below.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class THandleAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HWNDAttribute : Attribute
    {
    }

    /// <summary>
    /// HINST and HMODULE tag the same kind of value in Win32, a module's load address; they differ
    /// only in which name a declaration used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HINSTAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HMENUAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HACCELAttribute : Attribute
    {
    }

    /// <summary>
    /// HDC, HICON, HPALETTE, HBITMAP, HBRUSH and HPEN tag handles that are released through
    /// different calls, so the tag tells a reader which call applies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HDCAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HICONAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HKLAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HMONITORAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HPALETTEAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HMODULEAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HBITMAPAttribute : Attribute
    {
    }

    /// <summary>
    /// Tags a registry key handle, which is closed with RegCloseKey rather than CloseHandle.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HKEYAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HBRUSHAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
    public class HPENAttribute : Attribute
    {
    }
}
