/*
 * Connects a tree of sprigs to the IDE structure view as a designer structure context, so that
 * selection, drag and drop, edit actions, the popup menu and a toolbar are all routed between the
 * view and the form designer. The context exposes itself as the single root node, and its one
 * child is the node for the root sprig passed to the constructor. Selection is synchronised both
 * ways: NodeSelected pushes the view's selection into the designer, and the SelectionChanged
 * notification pushes the designer's selection back into the view. A shared re-entry counter keeps
 * each direction from echoing the other. The edit state is cached and is recomputed only after a
 * flag marks it stale.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using ComponentModel = System.ComponentModel;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Design
{
	[TUnitNameAttribute("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TRootSprigStructureContext : TSprigStructureNode, IOTAStructureContext, IDesignNotification, IOTADragStructureContext, IOTAStructureContextEditActions, IOTAStructureContextKeyHandler, IOTAStructureContextToolbar, IOTAStructureNodeStatePreserver
	{
		/// <summary>
		/// Reads back the index that InitPopupMenu stored in each add-type menu item's Tag, so the
		/// chosen item adds that type.
		/// </summary>
		internal void AddTypeFromMenu(object sender)
		{
			TMenuItem menuItem = sender as TMenuItem;
			xo.AddType((int)menuItem.Tag);
		}
		
		/// <summary>
		/// Calls may nest, because the guard is a counter rather than a flag; each BeginGuard must
		/// be matched by one EndGuard, which the callers do in finally blocks.
		/// </summary>
		internal void BeginGuard()
		{
			xp++;
		}
		
		internal bool IsGuarded()
		{
		    bool result = xp > 0;
			return result;
		}
		
		internal void EndGuard()
		{
			xp--;
		}
		
		/// <summary>
		/// Reacts only to changes in the designer that owns the root sprig. It marks the cached
		/// edit state stale and asks the view to rebuild its structure.
		/// </summary>
		internal void OnDesignerChanged([In] IDesigner designer)
		{
			IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
			if (xo != null && designer == xo.Designer && view != null)
			{
				xr = true;
				view.StructureChanged(true);
			}
		}
		
		protected internal string get_ContextIdent()
		{
		    string result;
			if (xo != null)
			{
				result = xo.Name();
			}
			else
			{
				result = "";
			}
			return result;
		}
		
		protected internal string get_StructureType()
		{
		    string result = OTAStructureType.DesignerStructureType;
			return result;
		}
		
		protected internal int get_ViewOptions()
		{
		    int result = OTAStructureViewOptions.voMultiSelect;
			return result;
		}
		/// <summary>
		/// Has one root while a root sprig is attached and none after ClearRootSprig.
		/// </summary>
		int IOTAStructureContext.RootNodeCount
		{
			get
			{
			    int result;
				if (xo != null)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
				return result;
			}
		}
		
		/// <summary>
		/// Index is ignored because there is at most one root, and that root is this context. A
		/// pending repopulate is done here, so the tree is current before the view walks it.
		/// </summary>
		protected internal IOTAStructureNode GetRootStructureNode(int Index)
		{
		    IOTAStructureNode result;
			if (xo != null)
			{
				result = this;
				if (xo.RepopulateNeeded)
				{
					xo.Repopulate();
				}
			}
			else
			{
				result = null;
			}
			return result;
		}
		IOTAStructureNode IOTAStructureContext.GetRootStructureNode(int Index)
		{
			return GetRootStructureNode(Index);
		}

		protected internal void AddRootNode(IOTAStructureNode ANode, int Index)
		{
		}
		void IOTAStructureContext.AddRootNode(IOTAStructureNode ANode, int Index)
		{
			AddRootNode(ANode, Index);
		}

		protected internal void RemoveRootNode(IOTAStructureNode ANode)
		{
		}
		void IOTAStructureContext.RemoveRootNode(IOTAStructureNode ANode)
		{
			RemoveRootNode(ANode);
		}

		protected internal void NodeEdited(IOTAStructureNode Node)
		{
		}
		void IOTAStructureContext.NodeEdited(IOTAStructureNode Node)
		{
			NodeEdited(Node);
		}

		protected internal void NodeFocused(IOTAStructureNode Node)
		{
		}
		void IOTAStructureContext.NodeFocused(IOTAStructureNode Node)
		{
			NodeFocused(Node);
		}
		
		/// <summary>
		/// Pushes the view's selection into the designer. The guard stops the SelectionChanged
		/// notification that this raises from writing the selection back into the view.
		/// </summary>
		protected internal void NodeSelected(IOTAStructureNode Node)
		{
		    if (IsGuarded() == false)
			{
				if (xo != null)
				{
					BeginGuard();
					try
					{
						MarshalByRefObject item;
						TSprig sprig;
						IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
						IDesigner designer = xo.Designer;
						// If nothing is selected in the view, the designer selection is cleared.
						if (view.GetSelectedCount() == 0)
						{
							designer.NoSelection();
						}
						else
						{
						    IDesignerSelections newSelection = DesignIntf.CreateSelectionList();
						    IDesignerSelections currentSelection;
						    IOTAStructureNode node = view.GetFirstSelected();
							if (node != null)
							{
								do
								{
									// Only sprig nodes whose sprig has an item contribute to the
									// selection. Other nodes are skipped but still advance the
									// walk.
									if (node is TSprigStructureNode)
									{
										sprig = (node as TSprigStructureNode).Sprig;
										item = sprig.Item;
										if (item != null)
										{
											newSelection.Add(item);
										}
									}
									node = view.GetNextSelected(node);
								}
								while (node != null);
							}
							currentSelection = DesignIntf.CreateSelectionList();
							designer.GetSelections(currentSelection);
							// Comparing first avoids resetting the designer to a set it already
							// holds. If the selected nodes yield no items, the designer is cleared
							// instead.
							if (SameSelections(currentSelection, newSelection) == false)
							{
								if (newSelection.Count == 0)
								{
									designer.NoSelection();
								}
								else
								{
									designer.SetSelections(newSelection);
								}
							}
						}
					}
					finally
					{
						EndGuard();
					}
				}
			}
		}
		void IOTAStructureContext.NodeSelected(IOTAStructureNode Node)
		{
			NodeSelected(Node);
		}
		
		/// <summary>
		/// Opens the designer editor for a component only on a plain single selection: the node
		/// must support ISprig, be the only selected node and wrap a Component item.
		/// </summary>
		protected internal void DefaultNodeAction(IOTAStructureNode Node)
		{
		    bool supported;
		    IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
			if (view != null)
			{
			    IOTAStructureNode node = Node;
				ISprig sprigNode;
				object found;
				supported = SysUtils.Supports(node, typeof(ISprig).TypeHandle, out found);
				sprigNode = found as ISprig;
				if (supported && view.GetSelectedCount() == 1 && view.GetFirstSelected() == Node && (sprigNode.GetSprig().Item is ComponentModel::Component) && xo != null)
				{
					xo.Designer.Edit(sprigNode.GetSprig().Item as ComponentModel::Component);
				}
			}
		}
		void IOTAStructureContext.DefaultNodeAction(IOTAStructureNode Node)
		{
			DefaultNodeAction(Node);
		}
		
		protected internal bool SameContext(IOTAStructureContext AContext)
		{
		    bool result = AContext == this;
			return result;
		}
		bool IOTAStructureContext.SameContext(IOTAStructureContext AContext)
		{
			return SameContext(AContext);
		}

		/// <summary>
		/// Builds the node's context menu from the root designer's local menu and merges it into
		/// the view's PopupMenu. Nothing is added if the root designer does not support
		/// IDesignLocalMenu.
		/// </summary>
		protected internal void InitPopupMenu(IOTAStructureNode Node, IOTAStructureNodeMenuItem PopupMenu)
		{
		    int index;
		    TSprig sprig;
		    bool supported;

		    IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
			if (Node is TSprigStructureNode && view != null)
			{
				IDesignerNotify rootDesigner = Classes.FindRootDesigner(xo.Item);
				IDesignLocalMenu localMenu;
				object found;
				supported = SysUtils.Supports(rootDesigner, typeof(IDesignLocalMenu).TypeHandle, out found);
				localMenu = found as IDesignLocalMenu;
				if (supported)
				{
					sprig = (Node as TSprigStructureNode).Sprig;
					IPopupMenu menu;
					// A missing sprig, or one that allows registered menus, gets the full module,
					// selection and component menu; otherwise an empty menu built with flags 0 is
					// used.
					if (sprig == null || sprig.ShowRegisteredMenus())
					{
						menu = localMenu.BuildLocalMenu(TLocalMenuTypes.lmModule | TLocalMenuTypes.lmSelection | TLocalMenuTypes.lmComponent);
					}
					else
					{
						menu = localMenu.BuildLocalMenu(0);
					}
					if (menu != null)
					{
						if (sprig != null)
						{
							sprig.PrepareMenu(menu.Items());
							// Each add-type entry is inserted at position 0, going from the last
							// index down, so they end up in index order above the separator line.
							// For example, with 3 types the inserts go 2, 1, 0, leaving 0, 1, 2,
							// line, and then the prepared items.
							if (sprig.AddTypeCount() > 0)
							{
							    IMenuItems items = menu.Items();
								items.InsertLine("");
								for (index = sprig.AddTypeCount() - 1; index >= 0; index--)
								{
									items.InsertItem(sprig[index], 0, false, true, new TNotifyEvent(AddTypeFromMenu), 0, "").Tag = index;
								}
							}
						}
						// The separator is added only when both the built menu and the existing
						// popup already have entries, so neither menu starts or ends with a stray
						// line.
						if (menu.Items().Count() > 0 && PopupMenu.Count > 0)
						{
							menu.Items().InsertLine(0, "");
						}
						// Copying from the last item down, each at position 0, keeps the built
						// menu's order and places it ahead of the popup's existing items.
						for (index = menu.Items().Count() - 1; index >= 0; index--)
						{
							PopupMenu.InsertItem(0, new TStructureMenuItem(menu.Items()[index]));
						}
					}
					// The built menu is kept in xq even when it is null.
					xq = menu;
				}
			}
		}
		void IOTAStructureContext.InitPopupMenu(IOTAStructureNode Node, IOTAStructureNodeMenuItem PopupMenu)
		{
			InitPopupMenu(Node, PopupMenu);
		}
		
		protected internal override int get_ChildCount()
		{
		    int result;
			if (xo != null)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}
		
		/// <summary>
		/// Index 0 is the only valid child index. The child is the structure node of the root
		/// sprig.
		/// </summary>
		protected internal override IOTAStructureNode get_Child(int Index)
		{
		    IOTAStructureNode result;
			if (Index == 0 && xo != null)
			{
				result = xo.StructureNodeFor();
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		protected internal bool DragAllowed(IOTAStructureNode Node)
		{
		    bool result = true;
			return result;
		}
		bool IOTADragStructureContext.DragAllowed(IOTAStructureNode Node)
		{
			return DragAllowed(Node);
		}
		
		/// <summary>
		/// Drops the sprigs carried by the data object onto the sprig of the target node. The data
		/// must be present under the DesignTreeHost format, which GetDataObject writes.
		/// </summary>
		protected internal void DragDrop(IOTAStructureNode Node, object DataObject, string FormatArray, int X, int Y, int KeyState, OTADropMode Mode, ref int Effect)
		{
		    MarshalByRefObject[] items;
		    System.Windows.Forms.DataObject data = DataObject as System.Windows.Forms.DataObject;
			if (data != null && data.GetDataPresent(typeof(DesignTreeHost)))
			{
			    IOTAStructureNode node = Node;
			    object found;
				bool supported = SysUtils.Supports(node, typeof(ISprig).TypeHandle, out found);
			    ISprig sprigNode = found as ISprig;
				if (supported && sprigNode.GetSprig() != null)
				{
				    ISprigCollection2 dragged = data.GetData(typeof(DesignTreeHost)) as ISprigCollection2;
					if (dragged != null)
					{
					    TSprig target = sprigNode.GetSprig();
						// The tree state is stored and updates are batched for the whole drop.
						// EndUpdate in finally runs even if a sprig's DragDrop throws.
						xo.StoreTreeState();
						xo.BeginUpdate();
						try
						{
						    bool changed = false;
						    int count = dragged.Count;
							items = new MarshalByRefObject[count > 0 ? count : 0];
						    for (int index = 0; index < count; index++)
							{
							    TSprig sprig = dragged[index];
								items[index] = sprig.Item;
								// target.DragDrop is written before the OR, so it runs for every
								// dragged sprig; written the other way, short-circuiting would
								// skip the remaining drops after the first success.
								changed = target.DragDrop(sprig) || changed;
							}
							if (changed)
							{
								xo.RepopulateNeeded = true;
							}
							// The dragged items are reselected whether or not anything moved.
							// Repopulation is requested only when at least one drop reported a
							// change.
							xo.SelectItems(items, changed);
						}
						finally
						{
							// Marks the cached edit state stale, because a drop can change what
							// can be cut or deleted.
							xr = true;
							xo.EndUpdate();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Accepts the drag only for state values other than 1, mode value 2, and a DesignTreeHost
		/// payload over a node that wraps a sprig.
		/// </summary>
		protected internal bool DragOver(IOTAStructureNode Node, object DataObject, OTADragState State, int X, int Y, int KeyState, OTADropMode Mode, ref int Effect)
		{
		    bool result = false;
		    System.Windows.Forms.DataObject data = DataObject as System.Windows.Forms.DataObject;
		    if (State != (OTADragState)1 && Mode == (OTADropMode)2 && data != null && data.GetDataPresent(typeof(DesignTreeHost)))
			{
			    TSprig sprig, target;
			    ISprigCollection2 dragged = data.GetData(typeof(DesignTreeHost)) as ISprigCollection2;
				if (dragged != null)
				{
				    IOTAStructureNode node = Node;
				    object found;
					bool supported = SysUtils.Supports(node, typeof(ISprig).TypeHandle, out found);
				    ISprig sprigNode = found as ISprig;
					if (supported)
					{
						target = sprigNode.GetSprig();
						if (target != null)
						{
							result = true;
							int index;
							// Each dragged sprig is rejected if Parents(target) is true or the
							// target refuses it in DragOver. The loop stops at the first
							// rejection. An empty collection leaves the result true.
							for (index = 0; index < dragged.Count && result; index++)
							{
								sprig = dragged[index];
								result = result && !sprig.Parents(target) && target.DragOver(sprig);
								if (!result)
								{
									break;
								}
							}
							if (result)
							{
								// An Effect of 2 is reported only when every dragged sprig was
								// accepted.
								Effect = 2;
							}
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Packs the sprigs of all selected nodes into a DesignTreeHost and stores it in a WinForms
		/// DataObject, keyed by its type, for DragOver and DragDrop to read. Selected nodes that do
		/// not support ISprig are left out.
		/// </summary>
		protected internal object GetDataObject()
		{
		    object result;
		    System.Windows.Forms.DataObject data;
		    IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
			if (view != null)
			{
				data = new System.Windows.Forms.DataObject();
				try
				{
					ISprigCollection2 sprigs = new DesignTreeHost();
					data.SetData((object)sprigs);
				    IOTAStructureNode node = view.GetFirstSelected();
					if (node != null)
					{
						do
						{
						    IOTAStructureNode current = node;
							ISprig sprigNode;
							object found;
							bool supported = SysUtils.Supports(current, typeof(ISprig).TypeHandle, out found);
							sprigNode = found as ISprig;
							if (supported)
							{
								sprigs.Add(sprigNode.GetSprig());
							}
							node = view.GetNextSelected(node);
						}
						while (node != null);
					}
				}
				catch
				{
					// If building the data object fails partway, it is freed before the exception
					// is rethrown, so no half-built object is returned.
					TObjectHelper.Free(data);
					throw;
				}
			}
			else
			{
				// Without the structure view service there is no drag data, and null is returned.
				data = null;
			}
			result = data;
			return result;
		}
		object IOTADragStructureContext.GetDataObject()
		{
			return GetDataObject();
		}

		protected internal bool EditAction(int Action)
		{
		    bool result;
		    if (xo != null)
			{
				// Only the low byte of Action is used when it is converted to TEditAction.
				result = xo.EditAction((TEditAction)(byte)Action);
			}
			else
			{
				result = false;
			}
			return result;
		}
		bool IOTAStructureContextEditActions.EditAction(int Action)
		{
			return EditAction(Action);
		}
		
		/// <summary>
		/// Returns the cached edit state and asks the root sprig again only when the stale flag is
		/// set, which happens in the constructor, OnDesignerChanged and after a drop. After
		/// ClearRootSprig it settles at 0. The flag is cleared on each refresh.
		/// </summary>
		protected internal int GetEditState()
		{
		    int result;
		    if (xr)
			{
				if (xo != null)
				{
					xs = xo.GetEditState();
				}
				else
				{
					xs = (TEditState)0;
				}
				xr = false;
				result = (ushort)xs;
			}
			else
			{
				result = (ushort)xs;
			}
			return result;
		}
		int IOTAStructureContextEditActions.GetEditState()
		{
			return GetEditState();
		}

		protected internal void KeyDown(IOTAStructureNode Node, int KeyState, ref short KeyCode)
		{
			// Runs edit action 5 only for key code 46, when the edit state has bit 32 set and
			// KeyState has neither bit of mask 12. Zeroing KeyCode through the ref parameter hands
			// 0 back to the caller.
			if (KeyCode == 46 && (GetEditState() & 32) != 0 && (KeyState & 12) == 0)
			{
				EditAction(5);
				KeyCode = 0;
			}
		}
		
		protected internal void KeyPressed(IOTAStructureNode Node, int KeyState, ref char KeyChar)
		{
		}
		/// <summary>
		/// Five slots: 0 add, 1 delete, 2 a separator, 3 move up and 4 move down. The caption,
		/// hint, enabled and invoke switches all follow this numbering.
		/// </summary>
		int IOTAStructureContextToolbar.ButtonCount
		{
			get
			{
			    int result = 5;
				return result;
			}
		}
		
		/// <summary>
		/// The separator slot and unknown indices get an empty caption.
		/// </summary>
		protected internal string GetButtonCaption(int Index)
		{
		    string result;
		    switch(Index)
			{
			case 0:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(TreeIntf), "Elrevia.Vcl.Design.TreeIntf:sAdd");
				break;
			case 1:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(TreeIntf), "Elrevia.Vcl.Design.TreeIntf:sDelete");
				break;
			case 3:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(TreeIntf), "Elrevia.Vcl.Design.TreeIntf:sUp");
				break;
			case 4:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(TreeIntf), "Elrevia.Vcl.Design.TreeIntf:sDown");
				break;
			default:
				result = "";
				break;
			}
			return result;
		}
		string IOTAStructureContextToolbar.GetButtonCaption(int Index)
		{
			return GetButtonCaption(Index);
		}
		
		/// <summary>
		/// Every button is disabled while no root sprig is attached. Delete follows the esCanDelete
		/// bit of a freshly computed edit state rather than the cached one.
		/// </summary>
		protected internal bool GetButtonEnabled(int Index)
		{
		    bool result;
			if (xo != null)
			{
				switch(Index)
				{
				case 0:
					result = xo.CanAdd();
					break;
				case 1:
					result = ((xo.GetEditState() & TEditState.esCanDelete) != 0);
					break;
				case 3:
					result = xo.CanMove(true);
					break;
				case 4:
					result = xo.CanMove(false);
					break;
				default:
					result = false;
					break;
				}
			}
			else
			{
				result = false;
			}
			return result;
		}
		bool IOTAStructureContextToolbar.GetButtonEnabled(int Index)
		{
			return GetButtonEnabled(Index);
		}
		
		/// <summary>
		/// The add button gets a drop-down only when there is more than one type to choose from.
		/// With a single type, the plain add click suffices.
		/// </summary>
		protected internal bool GetButtonEnableDropDown(int Index)
		{
		    int enabled;
		    if (Index == 0 && xo != null && xo.AddTypeCount() > 1)
			{
				enabled = 1;
			}
			else
			{
				enabled = 0;
			}
		    bool result = enabled != 0;
			return result;
		}
		bool IOTAStructureContextToolbar.GetButtonEnableDropDown(int Index)
		{
			return GetButtonEnableDropDown(Index);
		}
		
		protected internal bool GetButtonHasDropDown(int Index)
		{
		    int hasDropDown;
		    if (Index == 0 && xo != null && xo.AddTypeCount() > 1)
			{
				hasDropDown = 1;
			}
			else
			{
				hasDropDown = 0;
			}
		    bool result = hasDropDown != 0;
			return result;
		}
		bool IOTAStructureContextToolbar.GetButtonHasDropDown(int Index)
		{
			return GetButtonHasDropDown(Index);
		}
		
		protected internal string GetButtonHint(int Index)
		{
		    string result;
		    switch(Index)
			{
			case 0:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(TreeIntf), "Elrevia.Vcl.Design.TreeIntf:sHintAdd");
				break;
			case 1:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(TreeIntf), "Elrevia.Vcl.Design.TreeIntf:sHintDelete");
				break;
			case 3:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(TreeIntf), "Elrevia.Vcl.Design.TreeIntf:sHintMoveUp");
				break;
			case 4:
				result = Elrevia.Delphi.Units.System.LoadResString(typeof(TreeIntf), "Elrevia.Vcl.Design.TreeIntf:sHintMoveDown");
				break;
			default:
				result = "";
				break;
			}
			return result;
		}
		string IOTAStructureContextToolbar.GetButtonHint(int Index)
		{
			return GetButtonHint(Index);
		}
		
		/// <summary>
		/// Skips the separator slot when mapping to images. With an offset of 10, index 1 gives
		/// 1+10+4=15, and index 4 becomes 3, giving 17. An offset of -1 or lower means no images,
		/// and -1 is returned.
		/// </summary>
		protected internal int GetButtonImageIndex(int Index)
		{
		    int result;
		    if (TreeIntf.GToolButtonImageOffset > -1)
			{
				if (Index > 2)
				{
					Index--;
				}
				result = Index + TreeIntf.GToolButtonImageOffset + 4;
			}
			else
			{
				result = -1;
			}
			return result;
		}
		int IOTAStructureContextToolbar.GetButtonImageIndex(int Index)
		{
			return GetButtonImageIndex(Index);
		}
		
		protected internal IOTAStructureNodeMenuItem GetButtonMenu(int Index)
		{
		    IOTAStructureNodeMenuItem result = null;
			return result;
		}
		IOTAStructureNodeMenuItem IOTAStructureContextToolbar.GetButtonMenu(int Index)
		{
			return GetButtonMenu(Index);
		}
		
		protected internal bool GetButtonSeparator(int Index)
		{
		    bool result = Index == 2;
			return result;
		}
		bool IOTAStructureContextToolbar.GetButtonSeparator(int Index)
		{
			return GetButtonSeparator(Index);
		}
		
		protected internal bool GetButtonVisible(int Index)
		{
		    bool result = true;
			return result;
		}
		bool IOTAStructureContextToolbar.GetButtonVisible(int Index)
		{
			return GetButtonVisible(Index);
		}
		
		/// <summary>
		/// Runs a toolbar button inside a view update. Index 2 and unknown indices do nothing.
		/// </summary>
		protected internal void Invoke(int Index)
		{
		    IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
			if (xo != null && view != null)
			{
				view.BeginUpdate();
				try
				{
					switch(Index)
					{
					case 0:
						// The plain add button always adds type 0. Other types are reached through
						// the popup menu.
						xo.AddType(0);
						break;
					case 1:
						xo.EditAction(TEditAction.eaDelete);
						break;
					case 3:
						// A move's result decides whether the tree must be repopulated.
						xo.RepopulateNeeded = xo.Move(true);
						break;
					case 4:
						xo.RepopulateNeeded = xo.Move(false);
						break;
					}
				}
				finally
				{
					// The structure is rebuilt before EndUpdate, even if the action threw,
					// whenever repopulation was flagged, including by an earlier change.
					if (xo.RepopulateNeeded)
					{
						view.StructureChanged(false);
					}
					view.EndUpdate();
				}
			}
		}
		void IOTAStructureContextToolbar.Invoke(int Index)
		{
			Invoke(Index);
		}
		OTANodePreservationMode IOTAStructureNodeStatePreserver.NodePreservationMode
		{
			get
			{
			    OTANodePreservationMode result = (OTANodePreservationMode)1;
				return result;
			}
		}
		
		protected internal void PreserveNodeStates()
		{
		}
		void IOTAStructureNodeStatePreserver.PreserveNodeStates()
		{
			PreserveNodeStates();
		}
		
		protected internal void RestoreNodeState(IOTAStructureNode Node)
		{
		}
		void IOTAStructureNodeStatePreserver.RestoreNodeState(IOTAStructureNode Node)
		{
			RestoreNodeState(Node);
		}
		protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
		{
		}
		void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant)
		{
			DesignerClosed(ADesigner, AGoingDormant);
		}
		protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
		{
		}
		void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting)
		{
			DesignerOpened(ADesigner, AResurrecting);
		}
		protected internal void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem)
		{
		}
		void IDesignNotification.ItemDeleted(IDesigner ADesigner, MarshalByRefObject AItem)
		{
			ItemDeleted(ADesigner, AItem);
		}
		protected internal void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem)
		{
		}
		void IDesignNotification.ItemInserted(IDesigner ADesigner, MarshalByRefObject AItem)
		{
			ItemInserted(ADesigner, AItem);
		}
		protected internal void ItemsModified([In] IDesigner ADesigner)
		{
		}
		void IDesignNotification.ItemsModified(IDesigner ADesigner)
		{
			ItemsModified(ADesigner);
		}
		/// <summary>
		/// Mirrors a designer selection into the view. It runs only when no sync is already under
		/// way, the designer is the root sprig's own designer, and this context is the one the view
		/// currently shows.
		/// </summary>
		protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
		{
		    TSprig sprig;
		    MarshalByRefObject item;
		    IOTAStructureView view = ElreviaIDE.GetService(typeof(IOTAStructureView)) as IOTAStructureView;
			if (IsGuarded() == false && ADesigner != null && xo != null && xo.Designer == ADesigner && view != null && view.GetStructureContext() != null && view.GetStructureContext().SameContext(this))
			{
				BeginGuard();
				try
				{
					xo.BeginUpdate();
					try
					{
						// An empty designer selection leaves the view's selection as it is.
						if (ASelection.Count > 0)
						{
							view.ClearSelection();
							// The tree is repopulated before the lookups, so items added since the
							// last build can be found. Sprigs that are missing or marked Invalid
							// are skipped.
							xo.Repopulate();
							int count = ASelection.Count;
							for (int index = 0; index < count; index++)
							{
								item = ASelection[index];
								sprig = xo.Find(item, true);
								if (sprig != null && sprig.Invalid == false)
								{
								    IOTAStructureNode node = sprig.StructureNodeFor();
									if (node != null)
									{
										view.SelectNode(node);
									}
								}
							}
						}
					}
					finally
					{
						xo.EndUpdate();
					}
				}
				finally
				{
					EndGuard();
				}
			}
		}
		void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection)
		{
			SelectionChanged(ADesigner, ASelection);
		}

		/// <summary>
		/// Registers for design notifications as soon as the context exists. The stale flag makes
		/// the first GetEditState query the root sprig.
		/// </summary>
		public TRootSprigStructureContext(TRootSprig ARootSprig) : base(ARootSprig)
		{
			xo = ARootSprig;
			xr = true;
			DesignIntf.RegisterDesignNotification(this);
		}
		
		/// <summary>
		/// Detaches the root sprig and stops notifications. Afterwards the context reports no roots
		/// and no children, and most actions do nothing.
		/// </summary>
		public void ClearRootSprig()
		{
			xo = null;
			DesignIntf.UnregisterDesignNotification(this);
		}
		/// <summary>
		/// Runs the TreeIntf class constructor first, so its statics, such as the image offset, are
		/// initialised before this class uses them.
		/// </summary>
		static TRootSprigStructureContext()
		{
		    RuntimeHelpers.RunClassConstructor(typeof(TreeIntf).TypeHandle);
		}
		
		/// <summary>
		/// Treats two selection lists as the same when Equals says so, or when both are non-empty,
		/// equal in length, and each item of the first is found in the second. For example, {A,B}
		/// and {B,A} match. Two empty lists match only through Equals.
		/// </summary>
		private static bool SameSelections([In] IDesignerSelections first, [In] IDesignerSelections second)
		{
			bool result = first.Equals(second);
			if (result == false && first.Count > 0 && second.Count > 0 && first.Count == second.Count)
			{
				result = true;
				int count = first.Count;
				for (int index = 0; index < count; index++)
				{
					if (ContainsItem(second, first[index]) == false)
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// A linear search that uses object.Equals, so null entries compare without throwing.
		/// </summary>
		private static bool ContainsItem([In] IDesignerSelections selections, MarshalByRefObject item)
		{
		    bool result = false;
			int count = selections.Count;
			for (int index = 0; index < count; index++)
			{
				if (object.Equals(selections[index], item))
				{
				    result = true;
				    break;
				}
			}
			return result;
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class ContextFactory : TSprigStructureNode.SprigStructureNodeClass
		{
			public ContextFactory()
			{
				FInstanceTypeHandle = typeof(TRootSprigStructureContext).TypeHandle;
				FClassParent = TSprigStructureNode.SprigStructureNodeClass.prototype;
			}
			/// <summary>
			/// Creates the shared instance in anc and runs the context's class constructor before
			/// any context is built.
			/// </summary>
			static ContextFactory()
			{
				anc = new ContextFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TRootSprigStructureContext).TypeHandle);
			}
			public virtual object CreateContext(TRootSprig ARootSprig)
			{
				object result = new TRootSprigStructureContext(ARootSprig);
				return result;
			}
		}
	}
}
