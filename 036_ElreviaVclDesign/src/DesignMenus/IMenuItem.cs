/*
 * A single menu item that is also a collection of child items through IMenuItems. It carries
 * caption, check, enabled, hint, shortcut, tag and visibility properties. It can report its name,
 * index, parent and whether it is a line.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.DesignMenus
{
	public interface IMenuItem : IMenuItems
	{
		[Browsable(false)]
		string Caption {
			get;
			[param: In]
			set;
		}

		[Browsable(false)]
		bool Checked { get; set; }

		[Browsable(false)]
		bool Enabled { get; set; }

		[Browsable(false)]
		byte GroupIndex { get; set; }

		[Browsable(false)]
		THelpContext HelpContext { get; set; }

		[Browsable(false)]
		string Hint {
			get;
			[param: In]
			set;
		}

		[Browsable(false)]
		bool RadioItem { get; set; }

		[Browsable(false)]
		TShortCut ShortCut { get; set; }

		[Browsable(false)]
		int Tag { get; set; }

		[Browsable(false)]
		bool Visible { get; set; }

		/// <summary>
		/// [return: TComponentName] applies that attribute to the returned string, not to the
		/// method itself.
		/// </summary>
		[return: TComponentName]
		string Name();
		int MenuIndex();
		IMenuItem Parent();
		bool HasParent();
		bool IsLine();
	}
}
