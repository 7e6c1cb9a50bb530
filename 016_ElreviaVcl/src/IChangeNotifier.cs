/*
 * Declares a single parameterless Changed call that returns nothing, so an implementer learns only
 * that a change happened and not what changed. The Guid attribute fixes the interface's COM
 * identity.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for IChangeNotifier.
	/// </summary>
	[Guid("1fb62321-44a7-11d0-9e93-0020af3d82da")]
	[TUnitName("Elrevia.Vcl.Graphics")]
	public interface IChangeNotifier
	{
		void Changed();
	}
}
