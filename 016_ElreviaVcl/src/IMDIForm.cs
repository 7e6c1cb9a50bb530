/*
 * Exposes a form's style and a read-only count of its MDI children. The count is hidden from
 * property browsers.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for IMDIForm.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Forms")]
	public interface IMDIForm
	{
		TFormStyle GetFormStyle();

		[Browsable(false)]
		int MDIChildCount
		{
			get;
		}
	}

}
