using System;
using System.Windows.Forms;
using System.Drawing;

namespace Elrevia.Together.InternalAPI.IDEInterop
{
	/// <summary>
	/// Summary description for IToolWindow.
	/// </summary>
	public interface IToolWindow
	{
		//returns main window
		Control Control { get; }
		//returns default size of the pulg-in's window
		Size DefaultSize { get; }
		//returns id for the window, optional for those support plug-ins that don't use main window.
		Guid Id { get; }
		//returns caption string.
		string Caption { get; }
		//returns keyword for Help system, "" if help is not available for this tool window
		string HelpKeyword { get; }
		//provides IP defined processing keys pressed in IDE.
		//return true if the key was processed by IP, false if key should be processed by IDE.
		bool OnTranslateAccelerator(Keys Key);
	}
}
