/*
 * Declares one call that takes TCreateParams by ref, so the implementer's edits are seen by the
 * caller.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Description of IWinControl.
	/// </summary>
	/// 

	[TUnitName("Elrevia.Vcl.Controls")]
	public interface IWinControl
	{
		void CreateParams(ref TCreateParams Params);
	}
}
