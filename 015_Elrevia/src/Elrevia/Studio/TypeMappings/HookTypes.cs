using System;

namespace Elrevia.Studio.TypeMappings
{
	/// <summary>
	/// The kinds of Windows hook ThreadHook installs (user32 SetWindowsHookEx's idHook).
	/// </summary>
	public enum HookType
	{
		WH_JOURNALRECORD = 0,
		WH_JOURNALPLAYBACK = 1,
		WH_KEYBOARD = 2,
		WH_GETMESSAGE = 3,
		WH_CALLWNDPROC = 4,
		WH_CBT = 5,
		WH_SYSMSGFILTER = 6,
		WH_MOUSE = 7,
		WH_HARDWARE = 8,
		WH_DEBUG = 9,
		WH_SHELL = 10,
		WH_FOREGROUNDIDLE = 11,
		WH_CALLWNDPROCRET = 12,
		WH_KEYBOARD_LL = 13,
		WH_MOUSE_LL = 14
	}

	/// <summary>
	/// The code a hook procedure receives: HC_ACTION (0) for a message to act on.
	/// </summary>
	public enum HookCode
	{
		HC_ACTION = 0,
		HC_GETNEXT = 1,
		HC_SKIP = 2,
		HC_NOREMOVE = 3,
		HC_SYSMODALON = 4,
		HC_SYSMODALOFF = 5
	}

	public delegate int HookProc(int code, IntPtr wParam, IntPtr lParam);

	/// <summary>
	/// A ThreadHook's handler; a negative result ends the hook chain for the message.
	/// </summary>
	public delegate int HookEventHandler(object sender, HookEventArgs e);

	public delegate void ComboColumnCellEventDelegate(object sender, ComboColumnCellEventArgs e);

	internal delegate void GridRowChangedEventHandler(object sender, GridRowChangedEventArgs e);
}
