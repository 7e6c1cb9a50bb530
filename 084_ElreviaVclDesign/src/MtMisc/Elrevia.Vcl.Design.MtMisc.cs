/*
 * Carries out the menu designer's template commands: save a menu as a named template, delete
 * selected templates, and pick one to insert, each through a modal dialog that is created, shown
 * and freed within the call. Saving asks before overwriting, deep-copies the menu with MenuClone,
 * gives the copy to the manager and writes all templates out. Parameters reach the helpers in the
 * ComponentOwner and WorkMenuInfo structs, passed by ref.
 */
#pragma warning disable 108, 114
namespace Elrevia.Vcl.Design.MtMisc
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Design.MenuTmpl;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Design.MenuTemplateDefault;
    using Elrevia.Vcl.Design.MenuTemplateImport;
    using Elrevia.Vcl.Design.MenuTemplateSave;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Design.MnuConst;
    using Elrevia.Vcl.StdCtrls;

    public class Unit
	{
		static Unit()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MenuTmpl.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MenuTemplateDefault.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MenuTemplateImport.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MenuTemplateSave.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.MnuConst.Unit).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
			InitializeMiscModule();
		}
		
		/// <summary>
		/// Strips trailing digits from s, keeping at least its first character, then appends 1, 2,
		/// 3 and so on until FindComponent on c finds no match. For Open12 the stem is Open and the
		/// result is Open1, or Open2 if Open1 exists; for 123 the stem is 1, giving 11. A null or
		/// empty s returns an empty string.
		/// </summary>
		internal static string MakeUniqueComponentName(
			System.ComponentModel.Component c,
			string s)
		{
			int i;
			string result;
			result = "";
			if (!string.IsNullOrEmpty(s))
			{
				i = s.Length;
				// 48 to 57 are the character codes of 0 to 9. The i > 1 test stops at the first
				// character, so the stem is never empty.
				while (i > 1 && (s[i - 1] >= 48 && s[i - 1] < 58))
				{
					i--;
				}
				s = s.Substring(0, i);
				i = 0;
				do
				{
					i++;
					result = Elrevia.Vcl.Units.SysUtils.Format("%s%d", new object[]{
						s,
						i
						});
				}
				while (Elrevia.Vcl.Classes.TComponentHelper.FindComponent(c, result) != null);
			}
			return result;
		}
		
		/// <summary>
		/// Does nothing if either item is null. Otherwise it copies the properties one by one,
		/// names the target uniquely within owner.AOwner instead of reusing the source name, clears
		/// OnClick, and assigns Action last.
		/// </summary>
		internal static void CopyMenuItemProperties(
			ref ComponentOwner owner,
			Elrevia.Vcl.Menus.TMenuItem TargetItem,
			Elrevia.Vcl.Menus.TMenuItem SourceItem)
		{
			if (TargetItem != null && SourceItem != null)
			{
				TargetItem.Break = SourceItem.Break;
				TargetItem.Caption = SourceItem.Caption;
				TargetItem.Checked = SourceItem.Checked;
				TargetItem.Default = SourceItem.Default;
				TargetItem.Enabled = SourceItem.Enabled;
				TargetItem.GroupIndex = SourceItem.GroupIndex;
				TargetItem.HelpContext = SourceItem.HelpContext;
				TargetItem.Hint = SourceItem.Hint;
				TargetItem.ImageIndex = SourceItem.ImageIndex;
				TargetItem.Name = MakeUniqueComponentName(owner.AOwner, SourceItem.Name);
				TargetItem.RadioItem = SourceItem.RadioItem;
				TargetItem.ShortCut = SourceItem.ShortCut;
				TargetItem.Tag = SourceItem.Tag;
				TargetItem.Visible = SourceItem.Visible;
				TargetItem.set_OnClick(null);
				TargetItem.Action = SourceItem.Action;
			}
		}
		
		/// <summary>
		/// Creates an item owned by AOwner, copies SourceItem into it, then clones each child
		/// recursively in index order under the new item, duplicating the whole subtree depth
		/// first. SourceItem must be non-null, because its Count is read directly.
		/// </summary>
		public static Elrevia.Vcl.Menus.TMenuItem MenuClone(
			Elrevia.Vcl.Menus.TMenuItem SourceItem,
			System.ComponentModel.Component AOwner)
		{
			ComponentOwner owner = default(ComponentOwner);
			owner.AOwner = AOwner;
			Elrevia.Vcl.Menus.TMenuItem LMenuItem;
			int LCount;
			int I;
			Elrevia.Vcl.Menus.TMenuItem @result = new Elrevia.Vcl.Menus.TMenuItem(owner.AOwner);
			if (@result != null)
			{
				CopyMenuItemProperties(ref owner, @result, SourceItem);
				LCount = 0;
				I = SourceItem.Count - 1 + 1;
				if (LCount < I)
				{
					do
					{
						LMenuItem = MenuClone(SourceItem[LCount], owner.AOwner);
						if (LMenuItem != null)
							@result.Add(LMenuItem);
						LCount++;
					}
					while (LCount != I);
				}
			}
			return @result;
		}
		
		/// <summary>
		/// Does nothing unless both arguments are non-null. On OK it removes every selected
		/// template from the manager, walking the list from last to first, then writes the rest
		/// out. AOwner must be a TCustomForm for the cursor casts, and the default cursor is
		/// restored on every exit.
		/// </summary>
		public static void MenuTemplateDelete(
			System.ComponentModel.Component AOwner,
			Elrevia.Vcl.Design.MenuTmpl.TMenuTemplateManager TemplateManager)
		{
			int I;
			Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate LMenuTemplate;
			if (AOwner != null && TemplateManager != null)
			{
				Elrevia.Vcl.Design.MenuTemplateDefault.TMenuTemplateDefaultDialog MtDeDlg = new Elrevia.Vcl.Design.MenuTemplateDefault.TMenuTemplateDefaultDialog(AOwner);
				try
				{
					MtDeDlg.SetData(TemplateManager);
					MtDeDlg.ShowModal();
					if (MtDeDlg.ModalResult == (Elrevia.Vcl.Controls.TModalResult)Elrevia.Vcl.Controls.Unit.mrOk)
					{
						((Elrevia.Vcl.Forms.TCustomForm)AOwner).Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
						I = MtDeDlg.SelectionBox.Items.Count - 1;
						if (I >= 0)
						{
							do
							{
								if (MtDeDlg.SelectionBox.get_Selected(I))
								{
									LMenuTemplate = (Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate)MtDeDlg.SelectionBox.Items.get_Objects(I);
									if (LMenuTemplate != null)
										TemplateManager.RemoveComponent(LMenuTemplate);
								}
								I--;
							}
							while (I != -1);
						}
						TemplateManager.StreamTemplatesOut();
					}
				}
				finally
				{
					MtDeDlg.Free();
					((Elrevia.Vcl.Forms.TCustomForm)AOwner).Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
				}
			}
		}
		
		/// <summary>
		/// Returns the template that GetData gives on OK, or null when the dialog closes any other
		/// way.
		/// </summary>
		public static Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate MenuTemplateInsert(
			System.ComponentModel.Component AOwner,
			Elrevia.Vcl.Design.MenuTmpl.TMenuTemplateManager TemplateManager)
		{
		    Elrevia.Vcl.Design.MenuTemplateImport.TMenuTemplateImportDialog LDialog;
			Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate result = null;
			LDialog = new Elrevia.Vcl.Design.MenuTemplateImport.TMenuTemplateImportDialog(AOwner);
			try
			{
				LDialog.SetData(TemplateManager);
				LDialog.ShowModal();
				if (LDialog.ModalResult == (Elrevia.Vcl.Controls.TModalResult)Elrevia.Vcl.Controls.Unit.mrOk)
					LDialog.GetData(ref result);
			}
			finally
			{
				LDialog.Free();
			}
			return result;
		}
		
		/// <summary>
		/// Returns 6 without asking when no template has this description. Otherwise it shows a
		/// Yes/No/Cancel message built from SMenuTemplateExists and returns the answer.
		/// </summary>
		internal static int ConfirmOverwriteTemplate(ref WorkMenuInfo info)
		{
			int result = 6;
			if (info.TemplateManager.DoesTemplateExist(info.Description))
			{
				result = Elrevia.Vcl.Dialogs.Unit.MessageDlg(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.MnuConst.Unit), Elrevia.Vcl.Design.MnuConst.Unit.SMenuTemplateExists), new object[]{
					info.Description
					}), Elrevia.Vcl.Dialogs.TMsgDlgType.mtError, Elrevia.Vcl.Dialogs.Unit.mbYesNoCancel, 0);
			}
			return result;
		}
		
		/// <summary>
		/// Builds an unowned template whose menu copy is owned by the template itself, so copied
		/// names only need to be unique within it. On any exception the template is freed and the
		/// exception rethrown.
		/// </summary>
		internal static Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate CreateTemplateFromMenu(
			ref WorkMenuInfo info)
		{
			Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate result = new Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate(null);
			try
			{
				result.Description = info.Description;
				result.Item = MenuClone(info.WorkMenu, result);
			}
			catch
			{
				result.Free();
			    throw;
			}
			return result;
		}
		
		/// <summary>
		/// Does nothing unless Owner and the manager are non-null. The default description is the
		/// name of the work menu's owner's owner, a dot, and its owner's name, for example
		/// Form1.MainMenu1. The dialog repeats until cancelled, stopped at the prompt, or a save
		/// finishes.
		/// </summary>
		public static void MenuTemplateSave(
			System.ComponentModel.Component Owner,
			Elrevia.Vcl.Design.MenuTmpl.TMenuTemplateManager TemplateManager,
			Elrevia.Vcl.Menus.TMenuItem WorkMenu)
		{
			WorkMenuInfo info = default(WorkMenuInfo);
			info.WorkMenu = WorkMenu;
			info.TemplateManager = TemplateManager;
			Elrevia.Vcl.Design.MenuTmpl.TMenuTemplate MenuTemplate;
			Elrevia.Vcl.Design.MenuTemplateSave.TMenuTemplateSaveDialog MtSvDlg;
			if (Owner != null && info.TemplateManager != null)
			{
				MtSvDlg = new Elrevia.Vcl.Design.MenuTemplateSave.TMenuTemplateSaveDialog(Owner);
				try
				{
					info.Description = string.Concat(Elrevia.Vcl.Classes.TComponentHelper.get_Name(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(info.WorkMenu))), ".", Elrevia.Vcl.Classes.TComponentHelper.get_Name(Elrevia.Vcl.Classes.TComponentHelper.get_Owner(info.WorkMenu)));
					MtSvDlg.SetData(info.TemplateManager, info.Description);
					bool Sure = true;
					while (Sure)
					{
						MtSvDlg.ShowModal();
						if (MtSvDlg.ModalResult == (Elrevia.Vcl.Controls.TModalResult)Elrevia.Vcl.Controls.Unit.mrOk)
						{
							MtSvDlg.GetData(ref info.Description);
							switch (ConfirmOverwriteTemplate(ref info))
							{
								// 2 ends the loop without saving; 7 leaves Sure true, so the
								// dialog opens again for another description.
								case 2:
									Sure = false;
									break;
								case 7:
									break;
								// Any other answer, including 6 when no template matched, saves.
								// Sure is cleared in finally, so a failing save still ends the
								// loop while its exception propagates.
								default:
									try
									{
										((Elrevia.Vcl.Forms.TCustomForm)Owner).Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
										MenuTemplate = CreateTemplateFromMenu(ref info);
										info.TemplateManager.TemplateSaveAs(MenuTemplate);
										info.TemplateManager.StreamTemplatesOut();
									}
									finally
									{
										((Elrevia.Vcl.Forms.TCustomForm)Owner).Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
										Sure = false;
									}
									break;
							}
						}
						else
							Sure = false;
					}
				}
				finally
				{
					MtSvDlg.Free();
				}
			}
		}
		
		public static void InitializeMiscModule()
		{
		}
	}
}
