/*
 * Extends IDesignerNotify and System.IServiceProvider, so implementers also supply GetService. It
 * adds a control flag, painting of the grid and menu, a rename check, making a unique name from a
 * base name, and fetching the root component.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for IDesignerHook.
	/// </summary>
	/// 
	[TUnitName("Elrevia.Vcl.Forms")]
	public interface IDesignerHook : IDesignerNotify, System.IServiceProvider
	{
		[Browsable(false)]
		bool IsControl
		{
			get;
			set;
		}
	
		void PaintGrid();
		void PaintMenu();
		void ValidateRename(System.ComponentModel.Component AComponent, [In]string CurName, [In]string NewName);
		string UniqueName ([In]string BaseName);
		System.ComponentModel.Component GetRoot();

	}
}
