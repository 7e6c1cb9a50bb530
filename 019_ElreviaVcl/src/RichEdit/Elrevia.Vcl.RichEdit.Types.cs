/*
 * Declares the rich-edit streaming callback and the undo action names; UID_UNKNOWN is zero and so
 * is the default.
 */
using System;
using System.Runtime.CompilerServices;
namespace Elrevia.Vcl.RichEdit
{
/// <summary>
/// pcb is ref, so the callback reports a byte count back alongside its int result.
/// </summary>
public delegate int TEditStreamCallBack(int dwCookie, IntPtr pbBuff, int cb, ref int pcb);


public enum UNDONAMEID : byte
{
  UID_UNKNOWN = 0,
  UID_TYPING = 1,
  UID_DELETE = 2,
  UID_DRAGDROP = 3,
  UID_CUT = 4,
  UID_PASTE = 5,
}
} // Elrevia.Vcl.RichEdit
