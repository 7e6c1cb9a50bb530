/*
 * Declares delegate types for the shell's folder-path lookup in plain, A and W forms. Each returns
 * an HRESULT int and writes the path into the caller's StringBuilder. The three forms differ only
 * in how that buffer is marshaled.
 */
using System.Runtime.CompilerServices;
using System.Text;
using Elrevia.Vcl;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.SHFolder
{
[return: HRESULT]
public delegate int PFNSHGETFOLDERPATH([HWND] uint hwnd, int csidl, int hToken, uint dwFlags, StringBuilder pszPath);

[return: HRESULT]
public delegate int PFNSHGETFOLDERPATHA([HWND] uint hwnd, int csidl, int hToken, uint dwFlags, StringBuilder pszPath);

/// <summary>
/// LPWStr forces UTF-16 for the buffer here, while the other two forms leave the StringBuilder to
/// default string marshaling.
/// </summary>
[return: HRESULT]
public delegate int PFNSHGETFOLDERPATHW([HWND] uint hwnd, int csidl, int hToken, uint dwFlags, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] StringBuilder pszPath);
} // Elrevia.Vcl.SHFolder
