/*
 * Selection editors add verbs to the designer's context menu for a selection of components.
 * TSelectionEditor is the empty default: no verbs and a stored designer.
 * TEditActionSelectionEditor offers two verbs whose submenus are filled from the IDE main menu by
 * item name. Each IDE item is wrapped in a MenuActionItem and cached in actionList, so repeated
 * menu preparation reuses the same action. Undo, cut, copy, paste, delete and select-all requests
 * go to an IEditHandler: first the top-level component, then the designer. MenuActionItem copies
 * enabled, checked, caption, shortcut and visibility from its IDE item, and executes that item.
 * Dispose frees the cached action list once.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Interop;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Actions;
using Elrevia.Vcl.Interop;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using System;

namespace Elrevia.Vcl.Design {
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TSelectionEditor : TBaseSelectionEditor, ISelectionEditor
	{
		/// <summary>
		/// Stored from the constructor and returned by the Designer property.
		/// </summary>
		internal IDesigner selectionDesigner;
		public TSelectionEditor([In] IDesigner ADesigner) : base(ADesigner)
		{
			selectionDesigner = ADesigner;
		}
		/// <summary>
		/// Default verb members do nothing, and GetVerbCount reports zero, so the base editor
		/// contributes no menu entries.
		/// </summary>
		public virtual void ExecuteVerb(int Index, [In] IDesignerSelections List)
		{
		}
		public virtual string GetVerb(int Index)
		{
			string result = "";
			return result;
		}
		public virtual int GetVerbCount()
		{
			int result = 0;
			return result;
		}
		public virtual void RequiresUnits(TGetStrProc Proc)
		{
		}
		public virtual void PrepareItem(int Index, [In] IMenuItem AItem)
		{
		}
		[Browsable(false)]
		public IDesigner Designer
		{
			get
			{
				IDesigner result = selectionDesigner;
				return result;
			}
		}
	}

	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TEditActionSelectionEditor : TSelectionEditor, IDisposable
	{
		/// <summary>
		/// Created on first use in GetOrCreateAction and holding one MenuActionItem per IDE menu
		/// name; it stays null if no submenu was ever prepared.
		/// </summary>
		internal TObjectList actionList;
		protected internal bool Disposed_;
		protected internal TEditState GetEditState()
		{
			Component topLevel = null;
			TEditState result;
			// All flags start set, so when no edit handler is found every edit action reports as
			// available.
			result = TEditState.esCanUndo
					| TEditState.esCanRedo
					| TEditState.esCanCut
					| TEditState.esCanCopy
					| TEditState.esCanPaste
					| TEditState.esCanDelete;
			// The top-level lookup is optional; with no function registered, topLevel stays null.
			if (Units.DesignEditors.GetTopLevelComponentFunc != null)
			{
				topLevel = Units.DesignEditors.GetTopLevelComponentFunc.Invoke(null);
			}
			object handler;
			// The top-level component is asked first, as EditAction does.
			if (Elrevia.Vcl.Units.SysUtils.Supports(topLevel, typeof(IEditHandler).TypeHandle, out handler)
				|| Elrevia.Vcl.Units.SysUtils.Supports(Designer, typeof(IEditHandler).TypeHandle, out handler))
			{
				// The handler's state replaces the all-set default entirely rather than being
				// combined with it.
				result = (handler as IEditHandler).GetEditState();
			}
			return result;
		}
		protected internal void EditAction(TEditAction Action)
		{
			Component topLevel = null;
			if (Units.DesignEditors.GetTopLevelComponentFunc != null)
			{
				topLevel = Units.DesignEditors.GetTopLevelComponentFunc.Invoke(null);
			}
			object handler;
			// Because || short-circuits, the designer is consulted only when the top-level
			// component does not support IEditHandler; when neither does, the action is dropped
			// silently.
			if (Elrevia.Vcl.Units.SysUtils.Supports(topLevel, typeof(IEditHandler).TypeHandle, out handler)
				|| Elrevia.Vcl.Units.SysUtils.Supports(Designer, typeof(IEditHandler).TypeHandle, out handler))
			{
				(handler as IEditHandler).EditAction(Action);
			}
		}
		/// <summary>
		/// Runs the IDE main-menu item whose name matches the clicked menu item; senders that are
		/// not TMenuItem, and names the IDE menu lacks, are ignored.
		/// </summary>
		protected internal void MenuClick(object Sender)
		{
			if (Sender is TMenuItem)
			{
				Studio.ToolsAPI.IOTAMenuItem b;
				Studio.ToolsAPI.IOTAMainMenuService c = (Studio.ToolsAPI.IOTAMainMenuService)
						Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Studio.ToolsAPI.IOTAMainMenuService));
				b = c.GetMenuItem((Sender as TMenuItem).Name);
				if (b != null)
				{
					b.Execute();
				}
			}
		}
		/// <summary>
		/// Each Handle method maps one menu event to one TEditAction value and routes it through
		/// EditAction.
		/// </summary>
		protected internal void HandleCopy(object Sender)
		{
			EditAction(TEditAction.eaCopy);
		}
		protected internal void HandleCut(object Sender)
		{
			EditAction(TEditAction.eaCut);
		}
		protected internal void HandleDelete(object Sender)
		{
			EditAction(TEditAction.eaDelete);
		}
		protected internal void HandlePaste(object Sender)
		{
			EditAction(TEditAction.eaPaste);
		}
		protected internal void HandleSelectAll(object Sender)
		{
			EditAction(TEditAction.eaSelectAll);
		}
		protected internal void HandleUndo(object Sender)
		{
			EditAction(TEditAction.eaUndo);
		}
		/// <summary>
		/// The Disposed_ flag makes repeat calls no-ops, so actionList is freed at most once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				actionList.Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Index 0 is the edit submenu and 1 is the control submenu, matching PrepareItem; any
		/// other index returns null.
		/// </summary>
		public override string GetVerb(int Index)
		{
			string result = default;
			switch (Index)
			{
			case 0:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:sEditSubmenu");
				break;

			case 1:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:sControlSubmenu");
				break;
			}
			return result;
		}
		public override int GetVerbCount()
		{
			int result = 2;
			return result;
		}
		public override void PrepareItem(int Index, [In] IMenuItem AItem)
		{
			// The parent menu item is wrapped in a holder so AddMenuItem can receive it by
			// reference.
			MenuItemHolder b;
			b.AItem = AItem;
			switch (Index)
			{
			// Separators are always added, but any named item the IDE menu lacks is skipped, so
			// missing items can leave adjacent separators.
			case 0:
				AddMenuItem(this, ref b, "EditUndoItem");
				AItem.AddLine("");
				AddMenuItem(this, ref b, "EditCutItem");
				AddMenuItem(this, ref b, "EditCopyItem");
				AddMenuItem(this, ref b, "EditPasteItem");
				AddMenuItem(this, ref b, "EditDeleteItem");
				AItem.AddLine("");
				AddMenuItem(this, ref b, "EditSelectAll");
				break;

			case 1:
				AddMenuItem(this, ref b, "EditFrontItem");
				AddMenuItem(this, ref b, "EditBackItem");
				break;
			}
		}
		public TEditActionSelectionEditor([In] IDesigner ADesigner) : base(ADesigner)
		{
		}
		/// <summary>
		/// Linear, case-insensitive scan by action name; the first match is returned, and null is
		/// returned when the list is null or has no match.
		/// </summary>
		private static TCustomAction FindAction([In] TEditActionSelectionEditor editor, [In] string name)
		{
			if (editor.actionList != null)
			{
				for (int i = 0; i < editor.actionList.Count; i++)
				{
					if (Elrevia.Vcl.Units.SysUtils.SameText(name, ((TCustomAction)editor.actionList.get_Items(i)).Name))
					{
						return editor.actionList.get_Items(i) as TCustomAction;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Reuses a cached action by the IDE item's name, so preparing the menu again adds no
		/// duplicates to actionList.
		/// </summary>
		private static TCustomAction GetOrCreateAction
			([In] TEditActionSelectionEditor editor, [In] Studio.ToolsAPI.IOTAMenuItem ideMenuItem)
		{
			TCustomAction action = FindAction(editor, ideMenuItem.Name);
			if (action == null)
			{
				if (editor.actionList == null)
				{
					editor.actionList = new TObjectList();
				}
				// The parent item runs before the action is built, so the Update in the
				// MenuActionItem constructor reads the item after its parent has executed.
				if (ideMenuItem.ParentMenuItem != null)
				{
					ideMenuItem.ParentMenuItem.Execute();
				}
				action = new MenuActionItem(null, ideMenuItem);
				editor.actionList.Add(action);
			}
			return action;
		}
		/// <summary>
		/// Fetches the IDE main-menu service on each call and adds nothing when the named item is
		/// not found.
		/// </summary>
		private static void AddMenuItem
			([In] TEditActionSelectionEditor editor, [In] ref MenuItemHolder holder, [In] string menuName)
		{
			Studio.ToolsAPI.IOTAMenuItem ideMenuItem;
			Studio.ToolsAPI.IOTAMainMenuService menuService = (Studio.ToolsAPI.IOTAMainMenuService)
					Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Studio.ToolsAPI.IOTAMainMenuService));
			ideMenuItem = menuService.GetMenuItem(menuName);
			if (ideMenuItem != null)
			{
				// The new menu entry uses the IDE item's Name and is bound to the cached or newly
				// created action.
				holder.AItem.AddItem(GetOrCreateAction(editor, ideMenuItem), ideMenuItem.Name);
			}
		}
	}

	/// <summary>
	/// Action that mirrors one IDE menu item: Update copies its state and Execute runs it.
	/// </summary>
	internal class MenuActionItem : TCustomAction
	{
		internal Studio.ToolsAPI.IOTAMenuItem menuItem;
		public MenuActionItem(Component AOwner, [In] Studio.ToolsAPI.IOTAMenuItem AMenuItem)
				: base(AOwner)
		{
			menuItem = AMenuItem;
			// Update runs in the constructor, so the action shows the IDE item's state as soon as
			// it exists.
			Update();
		}
		/// <summary>
		/// Clearing menuItem makes any later Execute or Update return false without touching the
		/// IDE item.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				menuItem = null;
				base.Destroy();
				Disposed_ = true;
			}
		}
		public override bool Execute()
		{
			// The result reports only whether a menu item was attached, not whether running it
			// succeeded.
			bool result = menuItem != null;
			if (menuItem != null)
			{
				menuItem.Execute();
			}
			return result;
		}
		public override bool Update()
		{
			bool result;
			if (menuItem != null)
			{
				// Each property is compared before it is assigned, so values that already match
				// are not written again.
				if (Enabled != menuItem.Enabled)
				{
					Enabled = menuItem.Enabled;
				}
				if (Checked != menuItem.Checked)
				{
					Checked = menuItem.Checked;
				}
				if (Caption != menuItem.Text)
				{
					Caption = menuItem.Text;
				}
				// The IDE shortcut value is cast to TShortCut both for the comparison and for the
				// assignment.
				if (ShortCut != (TShortCut)menuItem.Shortcut)
				{
					ShortCut = (TShortCut)menuItem.Shortcut;
				}
				if (Visible != menuItem.Visible)
				{
					Visible = menuItem.Visible;
				}
				result = true;
			}
			else
			{
				// Without a menu item nothing is copied and the action reports that no update took
				// place.
				result = false;
			}
			return result;
		}
	}
}
