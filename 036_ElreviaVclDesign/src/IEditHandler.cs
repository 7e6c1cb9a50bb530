/*
 * Runs a TEditAction, returning a bool, and reports the current TEditState.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("7ED7BF2D-E349-11D3-AB4A-00C04FB17A72")]
	public interface IEditHandler
	{
		bool EditAction(TEditAction Action);
		TEditState GetEditState();
	}
}
