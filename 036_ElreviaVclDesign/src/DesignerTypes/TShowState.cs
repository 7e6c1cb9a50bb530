/*
 * Window show states used by IHostForm.ShowWindow and IHostForm.GetWindowState.
 */
using System.Runtime;

namespace Elrevia.Vcl.Design.DesignerTypes
{
	public enum TShowState : byte
	{
		ssNormal,
		ssMinimized,
		ssMaximized
	}


}
