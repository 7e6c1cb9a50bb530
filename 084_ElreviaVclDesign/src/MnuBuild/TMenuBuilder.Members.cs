using System;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.MenuTmpl;

namespace Elrevia.Vcl.Design.MnuBuild
{
	/// <summary>
	/// What the builder's and its windows' code calls and no file held, written from the callers:
	/// the template manager, the scroll ranges (over SetScrollRange), handing the designer the
	/// changed menu and the selected items, and opening the builder (the menu editor's verb and the
	/// Items property's dialog; without it their Edit and ExecuteVerb called each other).
	/// </summary>
	public partial class TMenuBuilder
	{
		/// <summary>The menu templates (insert, save as, delete): made with the builder, read from the template file when there is one.</summary>
		internal TMenuTemplateManager cn;

		private void CreateTemplateManager()
		{
			cn = CreateTemplateManager(this);
		}

		/// <summary>The template file read when there is one; else the first template saved makes it (StreamTemplatesOut writes to the file named).</summary>
		public static TMenuTemplateManager CreateTemplateManager(System.ComponentModel.Component AOwner)
		{
			TMenuTemplateManager Result = new TMenuTemplateManager(AOwner);
			string LPath = MenuTmpl.Unit.GetTemplateFilePath();
			if (System.IO.File.Exists(LPath))
				MenuTmpl.Unit.LoadMenuTemplateManagerFromDisk(Result);
			else
				MenuTmpl.Unit.TemplateFilePath = LPath;
			return Result;
		}

		/// <summary>The scroll ranges reach the visible menu windows' far edges (a range the client area holds shows no bar).</summary>
		internal void AdjustScrollBars()
		{
			int Width = 0;
			int Height = 0;
			for (int i = ControlCount - 1; i >= 0; i--)
				if (get_Controls(i).Visible)
				{
					Width = System.Math.Max(Width, get_Controls(i).Left + get_Controls(i).Width + HorzScrollBar.Position);
					Height = System.Math.Max(Height, get_Controls(i).Top + get_Controls(i).Height + VertScrollBar.Position);
				}
			SetScrollRange(HorzScrollBar, Width, ClientWidth);
			SetScrollRange(VertScrollBar, Height, ClientHeight);
		}

		/// <summary>
		/// Tells the designer the menu changed (a drop moved its items); sfInUpdate keeps the
		/// builder's own ItemsModified from rebuilding its windows meanwhile.
		/// </summary>
		public void PerformUpdate()
		{
			StateFlags |= TStateFlags.sfInUpdate;
			try
			{
				if (Designer != null)
					Designer.Modified();
			}
			finally
			{
				StateFlags &= ~TStateFlags.sfInUpdate;
			}
		}

		/// <summary>
		/// Opens the menu designer on a menu's items: one builder window (Unit.MenuEditor, which its
		/// FormDestroy clears), made on first use.
		/// </summary>
		internal static void ShowMenu(Elrevia.Vcl.Menus.TMenuItem Items, IDesigner ADesigner)
		{
			if (Unit.MenuEditor == null)
				Unit.MenuEditor = new TMenuBuilder(Elrevia.Vcl.Forms.Unit.Application);
			Unit.MenuEditor.SetMenu(Items, ADesigner, null);
			Unit.MenuEditor.Show();
		}

		/// <summary>The selected menu items become the designer's selection, which the object inspector shows.</summary>
		public void UpdatePropertyInspector(IDesignerSelections Selection)
		{
			if (Designer != null)
				Designer.SetSelections(Selection);
		}
	}
}
