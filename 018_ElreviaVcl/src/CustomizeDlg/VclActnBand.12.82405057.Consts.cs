/*
 * Supports the action-bar customize dialog. A drag object for separators frees the form's
 * temporary separator bar when a drag ends. An action builds a TCustomizeDlg as its named
 * subcomponent and shows it when executed. Before showing the dialog, the action gives it an
 * action manager if it has none, preferring the ActionManager property over the owning action
 * list.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.CustomizeDlg;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.GraphUtil;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ActnMenus;
using Elrevia.Vcl.ActnCtrls;
using Elrevia.Vcl.ActnColorMaps;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.ListActns;
using Elrevia.Vcl.BandActn;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.ImgList;
namespace Elrevia.Vcl.CustomizeDlg
{
	internal class TActionSeparatorDragObject : TActionItemDragObject
	{
		internal TCustomizeFrm FCustomizeFrm;
		/// <summary>
		/// Base handling runs first. Then FreeAndNil, called through a local, frees the form's
		/// separator bar and writes null back to the field, whether or not the drop was accepted.
		/// </summary>
		protected override void Finished(object Target, int X, int Y, bool Accepted)
		{
			base.Finished(Target, X, Y, Accepted);
			object separatorItem = FCustomizeFrm.FSeparatorBar as object;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref separatorItem);
			FCustomizeFrm.FSeparatorBar = separatorItem as TActionBarItem;
		}
		
		public TActionSeparatorDragObject(TCustomizeFrm CustomizeFrm, TActionClientItem Client) : base()
		{
			FCustomizeFrm = CustomizeFrm;
			ClientItem = Client;
		}
		
		/// <summary>
		/// Forces Unit's class constructor to run before this type is first used.
		/// </summary>
		static TActionSeparatorDragObject() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}
namespace Elrevia.Vcl.BandActn
{
	public partial class TCustomizeActionBars : TAction
	{
		internal TCustomActionManager FActionManager;
		public TCustomizeActionBars(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			base.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SCustomize");
			a = new TCustomizeDlg(this);
			TCustomizeDlg dialog = a;
			string className = TCustomizeDlg.ClassName((object)Elrevia.Delphi.Units.System.ClassOfObject((object)a) as TCustomizeDlg.df);
			// Copy starts at position 2 and asks for the full name length, so the result is the
			// class name without its first character. For example, "TX" becomes "X".
			int startIndex = 2;
			string lengthSource = TCustomizeDlg.ClassName((object)Elrevia.Delphi.Units.System.ClassOfObject((object)a) as TCustomizeDlg.df);
			Elrevia.Vcl.Classes.TComponentHelper.set_Name(dialog, Elrevia.Delphi.Units.System.Copy(className, startIndex, lengthSource?.Length ?? 0));
			a.SetSubComponent(true);
		}
		
		public override void ExecuteTarget(object Target)
		{
			// A manager is assigned only when the dialog lacks one. If ActionList is not a
			// TCustomActionManager, the cast gives null and the dialog stays without a manager.
			if (object.ReferenceEquals(a.ActionManager, null)) if (!object.ReferenceEquals(FActionManager, null)) a.ActionManager = FActionManager; else a.ActionManager = base.ActionList as TCustomActionManager;
			a.Show();
		}
		
		public override bool HandlesTarget(object Target)
		{
			// Returns true when either source of a manager used by ExecuteTarget exists.
			return ((base.ActionList is TCustomActionManager) || !object.ReferenceEquals(ActionManager, null));
		}
		
		[System.ComponentModel.Browsable(true)]
		public TCustomActionManager ActionManager
		{
			get => FActionManager;
			// Setting this does not change a dialog that already has a manager, because
			// ExecuteTarget only fills an empty one.
			set => FActionManager = value;
		}
		
		[System.ComponentModel.Browsable(true)]
		public TCustomizeDlg CustomizeDlg
		{
			get => a;
		}
		static TCustomizeActionBars() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}
