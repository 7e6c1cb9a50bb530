/*
 * Sets up the class-information object for the internal drag object TCustomizeDragObject. It links
 * FClassParent to TActionItemDragObject.aq.fu, so it sits under the drag-object base class. Unlike
 * the owner-based factories of the other types, its factory needs both a TCustomizeFrm and a
 * TActionClientItem. The static constructor stores an instance in hu and then runs
 * TCustomizeDragObject's class constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.StdActns;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.CustomizeDlg;
using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.XPActnCtrls;
namespace Elrevia.Vcl
{
	internal partial class TCustomizeDragObject : TActionItemDragObject
	{
		#region Class Information
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public class cs : TActionItemDragObject.aq
		{
			public cs() : base()
			{
				FInstanceTypeHandle = typeof(TCustomizeDragObject).TypeHandle;
				FClassParent = TActionItemDragObject.aq.fu; // Class_ TActionItemDragObject
			}

			/// <summary>
			/// The instance built here already reads fu in its constructor, before
			/// TCustomizeDragObject's own static initialization is forced.
			/// </summary>
			static cs()
			{
				hu = new TCustomizeDragObject.cs();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomizeDragObject).TypeHandle);
			}

			/// <summary>
			/// Declared virtual rather than override, since it takes a form and a client item
			/// instead of an owner. Both arguments go directly to the TCustomizeDragObject
			/// constructor, in the same order.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(TCustomizeFrm CustomizeFrm, TActionClientItem Client)
			{
				object x = new TCustomizeDragObject(CustomizeFrm, Client);
				return x;
			}
		}
		#endregion //Class Information.
	}
}
