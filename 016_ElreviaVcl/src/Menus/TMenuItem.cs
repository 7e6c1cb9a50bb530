/*
 * Implements a node of a native menu tree. Each item keeps its child items in a lazily created
 * list, a link to its parent, and a lazily created native menu handle that is filled from the
 * children on first use. Property setters store the new value and call MenuChanged, which reaches
 * the parent's SubItemChanged; that rebuilds the parent's native menu when one exists and passes
 * the notice upward until a TMainMenu owner's ItemChanged runs. RebuildHandle strips native
 * entries and PopulateMenu refills them, running automatic hotkey and separator clean-up first for
 * main menus. Items also mirror an attached action, can be merged with another item, and measure
 * and paint themselves for owner-drawn menus.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Menus
{
	public partial class TMenuItem : Component, IMenuItem, IDisposable, IVclComponent, IPersistentHelper
	{
		/// <summary>
		/// Appends this item as the last entry of the native menu menuHandle. Passing uint.MaxValue
		/// as the position makes the Win32 insert call append rather than insert.
		/// </summary>
		internal void AppendTo(uint menuHandle, bool rightToLeft)
		{
			TMenu menu;
			int flags;
			bool ownerDraw;
			tagMENUITEMINFO info = default(tagMENUITEMINFO);
			// Only visible items (adg, the field behind Visible) get a native entry, so a hidden
			// item simply takes up no slot in the rebuilt menu.
			if (adg)
			{
				// The native text is the caption, plus a tab and the shortcut text for leaf items
				// that are not on a main menu's bar.
				string text = acx;
				// Calling GetHandle creates and populates the child menu the first time, so a
				// submenu is built before it is attached.
				if (GetCount() > 0)
					info.hSubMenu = GetHandle();
				else if ((ushort)adq != 0)
				{
					// Shortcut text is left off only for an item whose parent is a root item owned
					// by a TMainMenu, that is, a menu-bar entry. An item two levels down, or any
					// popup item, gets "Caption\tCtrl+S" style text.
					if (Parent == null || Parent.Parent != null || !(TComponentHelper.get_Owner(Parent) is TMainMenu))
						text += "\t" + Unit.ShortCutToText(adq);
				}

				// The low byte of GetVersion is the major version. From 4 upward the MENUITEMINFO
				// path is used; otherwise the older InsertMenu flags are used.
				if ((ushort)(Elrevia.Vcl.Windows.Unit.GetVersion() & 255u) >= 4)
				{
					info.cbSize = 44u;
					info.fMask = 63u;
					menu = GetParentMenu();
					// The entry is marked owner-drawn when the parent menu is OwnerDraw or has an
					// image list, or when this item carries a non-empty bitmap, so MeasureItem and
					// AdvancedDrawItem get called for it.
					ownerDraw = menu != null && (menu.OwnerDraw || GetImageList() != null) || adl != null && !adl.Empty;
					// Each flag comes from a two-entry table indexed by a boolean (0 or 1), except
					// the break flag, which is indexed by the TMenuBreak value. The separator type
					// is chosen when the caption is exactly "-".
					info.fType = Unit.RadioItemFlags[adf ? 1 : 0] | Unit.TypeBreakFlags[(int) ((byte) adk)] | Unit.TypeSeparatorFlags[Elrevia.Delphi.Units.System.CompareStr(acx, "-") == 0 ? 1 : 0] | Unit.RightToLeftFlags[rightToLeft ? 1 : 0] | Unit.OwnerDrawFlags[ownerDraw ? 1 : 0];
					info.fState = Unit.StateCheckedFlags[acz ? 1 : 0] | Unit.StateEnabledFlags[ada ? 1 : 0] | Unit.StateDefaultFlags[adb ? 1 : 0];
					// The native id is this item's Command. SetChecked and SetEnabled later
					// address the entry with MF_BYCOMMAND using the same value, so the two must
					// match.
					info.wID = Command;
					// The submenu handle set earlier is cleared and then set again from GetCount,
					// so only the value below reaches InsertMenuItem.
					info.hSubMenu = 0u;
					info.hbmpChecked = 0u;
					info.hbmpUnchecked = 0u;
					if (GetCount() > 0)
						info.hSubMenu = GetHandle();
					// The text is copied into unmanaged memory for the call and released in the
					// finally block, even if the insert throws.
					IntPtr typeData = System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(text);
					try
					{
						info.dwTypeData = typeData;
						Elrevia.Vcl.Windows.Unit.InsertMenuItem(menuHandle, uint.MaxValue, unchecked((LongBool)(-1)), ref info);
					}
					finally
					{
						System.Runtime.InteropServices.Marshal.FreeHGlobal(typeData);
					}
				}
				else
				{
					// Older path: the state and type bits are combined from the flag tables and
					// positioned with MF_BYPOSITION.
					flags = (int)(Unit.BreakFlags[(int) ((byte) adk)] | Unit.CheckedFlags[acz ? 1 : 0] | Unit.EnabledFlags[ada ? 1 : 0] | Unit.SeparatorFlags[Elrevia.Delphi.Units.System.CompareStr(acx, "-") == 0 ? 1 : 0]) | Elrevia.Vcl.Windows.Unit.MF_BYPOSITION;
					// With children, the child menu handle goes where the command id would be. acx
					// equals text here, because shortcut text is added only to items without
					// children.
					if (GetCount() > 0)
						Elrevia.Vcl.Windows.Unit.InsertMenu(menuHandle, uint.MaxValue, (uint)(16 | flags), GetHandle(), acx);
					else
						Elrevia.Vcl.Windows.Unit.InsertMenu(menuHandle, uint.MaxValue, (uint)flags, (uint)Command, text);
				}
			}
		}

		/// <summary>
		/// Fires on the action link's OnChange. Changes from any other sender are ignored, and
		/// every action property is copied because CheckDefaults is false.
		/// </summary>
		internal void DoActionChange(object sender)
		{
			if (Equals(sender, Action))
				ActionChange(sender, false);
		}

		/// <summary>
		/// Reader for the "ShortCutText" pseudo-property registered in DefineProperties. It goes
		/// through the ShortCut setter, so a change raises MenuChanged.
		/// </summary>
		internal void ReadShortCutText(TReader reader)
		{
			ShortCut = Unit.TextToShortCut(reader.ReadString());
		}

		/// <summary>
		/// Links this item to a merged item (ads) and sets the back link adt on the merged item. A
		/// value whose component state has bit 8 set is ignored.
		/// </summary>
		internal void SetMerged(TMenuItem value)
		{
			if (value == null || ((int)TComponentHelper.get_ComponentState(value) & 8) == 0)
			{
				// Re-assigning the same item does nothing, which avoids a needless native rebuild.
				if (!Equals(ads, value))
				{
					// The previous merged item's back link is cleared first, so it no longer
					// redirects its rebuilds to this item.
					if (ads != null)
						ads.adt = null;
					ads = value;
					if (ads != null)
					{
						ads.adt = this;
						// Registers for free notification so Notification calls SetMerged(null)
						// when the merged item is freed.
						ads.FreeNotification(this);
					}

					this.RebuildHandle();
				}
			}
		}

		/// <summary>
		/// Rebuilds the native menu from the current children. It does nothing when bit 8 of the
		/// component state is set. While bit 2 is set it only raises adv, which Loaded checks to
		/// run the rebuild later.
		/// </summary>
		internal void RebuildHandle()
		{
			if (((int)TComponentHelper.get_ComponentState(this) & 8) == 0)
			{
				// An item that is merged into another (adt set) rebuilds that item instead, since
				// that item's native menu also shows this one.
				if (((int)TComponentHelper.get_ComponentState(this) & 2) != 0)
					adv = true;
				else if (adt != null)
					adt.RebuildHandle();
				else
				{
					// Handle goes through GetHandle, which creates and populates the menu if none
					// exists yet. A fresh menu therefore already holds the items.
					int count = Elrevia.Vcl.Windows.Unit.GetMenuItemCount(Handle);
					// An empty menu counts as changed, so it is repopulated or destroyed below.
					bool changed = count == 0;
					if (count > 0)
						do
						{
							// Entries are walked from last to first so that removing by position
							// does not shift the entries still to be visited. Entries whose
							// GetMenuState result has bit 4 set are kept.
							if ((Elrevia.Vcl.Windows.Unit.GetMenuState(Handle, (uint)(count - 1), Elrevia.Vcl.Windows.Unit.MF_BYPOSITION) & 4u) == 0u)
							{
								Elrevia.Vcl.Windows.Unit.RemoveMenu(Handle, (uint)(count - 1), Elrevia.Vcl.Windows.Unit.MF_BYPOSITION);
								changed = true;
							}

							count--;
						}
						while (!(count <= 0));
					if (changed)
					{
						// A root item of a TMainMenu that is left with no entries has its native
						// menu destroyed and its handle zeroed. The next GetHandle call then
						// creates a new one.
						if (adr == null && adu is TMainMenu && Elrevia.Vcl.Windows.Unit.GetMenuItemCount(Handle) == 0)
						{
							Elrevia.Vcl.Windows.Unit.DestroyMenu(acy.Value);
							acy.Value = 0u;
						}
						else
							this.PopulateMenu();
						// Passes false: the native menu is already current, so parents are told
						// about the change but not asked to rebuild.
						MenuChanged(false);
					}
				}
			}
		}

		/// <summary>
		/// Fills the native menu from the merged item (ads) and this item's children through
		/// IterateMenus, with a TMenuPopulator that carries the target handle and the right-to-left
		/// setting.
		/// </summary>
		internal void PopulateMenu()
		{
			// Main menus re-run automatic hotkeys and separator reduction first, without forcing,
			// so each item's AutoHotkeys and AutoLineReduction settings decide whether anything
			// changes.
			if (adu != null && adu is TMainMenu)
			{
				this.InternalRethinkHotkeys(false);
				this.InternalRethinkLines(false);
			}

			TMenuPopulator populator = new TMenuPopulator();
			// Reading Handle here does not recurse when called from GetHandle, because the handle
			// value has already been stored by then.
			populator.FHandle = Handle;
			populator.MenuRightToLeft = adu != null && adu.IsRightToLeft();
			Unit.IterateMenus(new TIterator(populator.AddIn), ads, this);
		}

		/// <summary>
		/// Installed by Insert as each child's ady, so a child's MenuChanged lands here with that
		/// child as sender.
		/// </summary>
		internal void SubItemChanged(object sender, TMenuItem source, bool rebuild)
		{
			if (rebuild)
			{
				// A rebuild is needed only when this item has a live native menu or is merged into
				// another item. Otherwise there is nothing native to update yet.
				if (acy != null && acy.Value != 0u || adt != null)
					this.RebuildHandle();
			}
			// The notice continues upward with rebuild false, keeping the original source, until a
			// root item hands it to its TMainMenu owner.
			if (Parent != null)
				Parent.SubItemChanged(this, source, false);
			else if (TComponentHelper.get_Owner(this) is TMainMenu)
				((TMainMenu) TComponentHelper.get_Owner(this)).ItemChanged();
		}

		/// <summary>
		/// Unchecks every other radio item under the same parent that has the same GroupIndex.
		/// SetChecked(false) on a sibling does not call back here, so there is no recursion.
		/// </summary>
		internal void TurnSiblingsOff()
		{
			if (adr != null)
			{
				TMenuItem sibling;
				int last = adr.Count - 1;
				int index = 0;
				if (last >= index)
				{
					last = last + 1;
					do
					{
						sibling = adr[index];
						if (!Equals(sibling, this) && sibling.adf && sibling.GroupIndex == GroupIndex)
							sibling.SetChecked(false);
						index = index + 1;
					}
					while (index != last);
				}
			}
		}

		/// <summary>
		/// Keeps group indexes non-decreasing in menu order around position. An earlier child with
		/// a higher index raises SGroupIndexTooLow. Children at or after position that have a lower
		/// index are raised to value through adh, which skips SetGroupIndex and its checks.
		/// </summary>
		internal void VerifyGroupIndex(int position, byte value)
		{
			int index;
			int last = GetCount() - 1;
			index = 0;
			if (last >= index)
			{
				last = last + 1;
				do
				{
					// Example: children [0,2,1], position 1, value 3: index 0 passes (0 ≤ 3),
					// index 1 becomes 3 and index 2 becomes 3, giving [0,3,3].
					if (index < position)
					{
						if (this[index].GroupIndex > value)
							Unit.MenuError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SGroupIndexTooLow"));
					}
					else if (this[index].GroupIndex < value)
						this[index].adh = value;
					index = index + 1;
				}
				while (index != last);
			}
		}

		/// <summary>
		/// The action lives only on the link, so an item without a link reports null.
		/// </summary>
		internal TBasicAction GetAction()
		{
			if (adj != null)
				return adj.Action;
			else
				return null;
		}

		/// <summary>
		/// Reading Bitmap creates an empty bitmap on first use. Drawing and measuring check Empty,
		/// so an empty bitmap counts as no bitmap. Transparent is set again on every read.
		/// </summary>
		internal Elrevia.Vcl.Graphics.TBitmap GetBitmap()
		{
			if (adl == null)
				adl = new Elrevia.Vcl.Graphics.TBitmap();
			adl.Transparent = true;
			return adl;
		}

		/// <summary>
		/// Null frees the link. Otherwise the link is created once from GetActionLinkClass and then
		/// pointed at the new action.
		/// </summary>
		internal void SetAction(TBasicAction value)
		{
			if (value == null)
			{
				if (adj != null) adj.Free();
				adj = null;
			}
			else
			{
				if (adj == null)
					adj = GetActionLinkClass().__n44d8890f883820620ec58307(this) as TMenuActionLink;
				adj.Action = value;
				// Routes the action's change notices to DoActionChange, so later edits to the
				// action reach this item.
				adj.set_OnChange(new TNotifyEvent(this.DoActionChange));
				// Bit 1 of the action's component state selects CheckDefaults. When it is set,
				// only properties still at their defaults are taken from the action.
				ActionChange(value, ((int)TComponentHelper.get_ComponentState(value) & 1) != 0);
				// Registers for free notification so Notification clears Action when the action is
				// freed.
				value.FreeNotification(this);
			}
		}

		/// <summary>
		/// Copies the picture with Assign rather than keeping a reference. MenuChanged(true)
		/// rebuilds, because a bitmap can make the entry owner-drawn.
		/// </summary>
		internal void SetBitmap(Elrevia.Vcl.Graphics.TBitmap value)
		{
			if (adl == null)
				adl = new Elrevia.Vcl.Graphics.TBitmap();
			adl.Assign(value);
			MenuChanged(true);
		}

		/// <summary>
		/// Moves the change-link registration from the old image list to the new one, so only the
		/// current list triggers ImageListChange.
		/// </summary>
		internal void SetSubMenuImages(TCustomImageList value)
		{
			if (adx != null)
				adx.UnRegisterChanges(adw);
			adx = value;
			if (adx != null)
			{
				adx.RegisterChanges(adw);
				// Registers for free notification so Notification sets SubMenuImages to null when
				// the list is freed.
				adx.FreeNotification(this);
			}

			UpdateItems();
		}

		/// <summary>
		/// The change link is wired to this handler in the constructor. Notices from any list other
		/// than the current SubMenuImages are ignored.
		/// </summary>
		internal void ImageListChange(object sender)
		{
			if (Equals(sender, SubMenuImages))
				UpdateItems();
		}

		/// <summary>
		/// Updates the action link of each direct child. Grandchildren are not visited.
		/// </summary>
		internal void InitiateActions()
		{
			int last = Count - 1;
			int index = 0;
			if (last >= index)
			{
				last = last + 1;
				do
				{
					this[index].InitiateAction();
					index = index + 1;
				}
				while (index != last);
			}
		}

		/// <summary>
		/// The IsXStored checks all follow one rule: a property is streamed unless an action link
		/// exists and reports that property as linked, since the action then supplies the value.
		/// </summary>
		internal bool IsCaptionStored()
		{
			return !(ActionLink != null && adj.IsCaptionLinked());
		}

		internal bool IsCheckedStored()
		{
			return !(ActionLink != null && adj.IsCheckedLinked());
		}

		internal bool IsEnabledStored()
		{
			return !(ActionLink != null && adj.IsEnabledLinked());
		}

		internal bool IsHelpContextStored()
		{
			return !(ActionLink != null && adj.IsHelpContextLinked());
		}

		internal bool IsHintStored()
		{
			return !(ActionLink != null && adj.IsHintLinked());
		}

		internal bool IsImageIndexStored()
		{
			return !(ActionLink != null && adj.IsImageIndexLinked());
		}

		internal bool IsOnClickStored()
		{
			return !(ActionLink != null && adj.OnExecuteLinked());
		}

		internal bool IsShortCutStored()
		{
			return !(ActionLink != null && adj.IsShortCutLinked());
		}

		internal bool IsVisibleStored()
		{
			return !(ActionLink != null && adj.IsVisibleLinked());
		}

		/// <summary>
		/// Assigns "&amp;" hotkeys to the visible, non-separator children. It runs when forced, or
		/// when state bit 16 is clear and GetAutoHotkeys is true. It returns true when any
		/// candidate caption was considered, not only when one changed.
		/// </summary>
		internal bool InternalRethinkHotkeys(bool force)
		{
			ax stuff = default(ax);
			int position;
			int index;
			string caption;
			bool result = false;
			if (force || ((int)TComponentHelper.get_ComponentState(this) & 16) == 0 && GetAutoHotkeys())
			{
				// The pool of unused hotkey characters starts as ValidMenuHotkeys, and UseHotkey
				// removes each character as it is claimed.
				stuff.LAvailable = Unit.ValidMenuHotkeys;
				stuff.LBestCount = 0;
				stuff.LDid = new TStringList();
				stuff.LDoing = new TStringList();
				// Children needing a new hotkey. InsertObject at 0 stores them in reverse menu
				// order; the loops below walk from the end, so they are handled in menu order.
				TStringList candidates = new TStringList();
				stuff.LBest = new TStringList();
				int found;
				string hotkey, available;
				int last = Count - 1;
				index = 0;
				if (last >= index)
				{
					last = last + 1;
					do
					{
						// Separators, empty captions and hidden children are skipped and keep
						// their captions as they are.
						if (this[index].Visible && Elrevia.Delphi.Units.System.CompareStr(this[index].acx, "-") != 0 && Elrevia.Delphi.Units.System.CompareStr(this[index].acx, "") != 0)
						{
							hotkey = Elrevia.Vcl.Units.SysUtils.UpperCase(Unit.GetHotkey(this[index].acx));
							// A caption with no hotkey becomes a candidate. An explicit hotkey
							// outside ValidMenuHotkeys is left alone.
							if (Elrevia.Delphi.Units.System.CompareStr(hotkey, "") == 0)
								candidates.InsertObject(0, this[index].acx, this[index]);
							else if (Elrevia.Delphi.Units.System.Pos(hotkey, Unit.ValidMenuHotkeys) != 0 && !UseHotkey(ref stuff, hotkey))
							{
								// An explicit hotkey already taken by an earlier child is
								// stripped, and that child competes for a new one.
								this[index].acx = Unit.StripHotkey(this[index].acx);
								candidates.InsertObject(0, this[index].acx, this[index]);
							}
						}
						index = index + 1;
					}
					while (index != last);
				}
				// Remembers the pool left after explicit hotkeys, so each retry pass starts from
				// the same set.
				available = stuff.LAvailable;
				// At most one pass per candidate. Each pass tries to give every candidate the
				// first character of its caption that is still free.
				int passes = candidates.Count;
				if (passes > 0)
				{
					do
					{
						stuff.LAvailable = available;
						stuff.LDoing.Assign(candidates);
						stuff.LDid.Clear();
						index = stuff.LDoing.Count - 1;
						if (index >= 0)
							do
							{
								// Example: candidates "File" then "Fold": "File" claims F and
								// becomes "&File"; "Fold" finds F gone, claims O and becomes
								// "F&old".
								caption = stuff.LDoing.get_Strings(index);
								position = 1;
								while (position <= (caption?.Length ?? 0))
								{
									// Copy is 1-based, so position 1 is the first character.
									// Inserting "&" at the same position puts it right before that
									// character.
									hotkey = Elrevia.Vcl.Units.SysUtils.UpperCase(Elrevia.Delphi.Units.System.Copy(caption, position, 1));
									if (UseHotkey(ref stuff, hotkey))
									{
										if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast)
											InsertHotkey(ref caption, hotkey, position);
										else
											Elrevia.Delphi.Units.System.Insert("&", ref caption, position);
										// A successful candidate moves from LDoing to LDid with
										// its new caption, keeping the item as the attached
										// object.
										stuff.LDid.AddObject(caption, stuff.LDoing.get_Objects(index));
										stuff.LDoing.Delete(index);
										break;
									}
									position = position + 1;
								}
								index = index - 1;
							}
							while (index != -1);
						// The best result so far is the pass that placed the most hotkeys.
						if (stuff.LDid.Count > stuff.LBestCount)
							SaveBest(ref stuff);
						// All candidates got a hotkey, so no further pass can do better.
						if (stuff.LDoing.Count <= 0)
						{
							break;
						}
						// The failed candidates are moved to the end of candidates. The next pass
						// walks from the end, so they get first pick of the pool.
						int remaining = stuff.LDoing.Count - 1;
						index = 0;
						if (remaining >= index)
						{
							remaining = remaining + 1;
							do
							{
								found = candidates.IndexOfObject(stuff.LDoing.get_Objects(index));
								candidates.Move(found, candidates.Count - 1);
								index = index + 1;
							}
							while (index != remaining);
						}

						passes = passes - 1;
					}
					while (passes != 0);
				}

				// If no pass placed any hotkey, SaveBest still records the candidates, so the
				// captions written back below are the stripped ones.
				if (stuff.LBestCount == 0)
					SaveBest(ref stuff);
				// Results are written straight into acx, with no MenuChanged. RethinkHotkeys
				// raises the change itself when this returns true.
				result = stuff.LBest.Count > 0;
				int lastBest = stuff.LBest.Count - 1;
				index = 0;
				if (lastBest >= index)
				{
					lastBest = lastBest + 1;
					do
					{
						caption = stuff.LBest.get_Strings(index);
						// In the FarEast locale, a caption still lacking "&" consumes the last
						// character left in LBestAvailable.
						if (Elrevia.Vcl.Units.SysUtils.SysLocale.FarEast && Elrevia.Vcl.Units.SysUtils.AnsiPos("&", caption) == 0 && Elrevia.Delphi.Units.System.CompareStr(stuff.LBestAvailable, "") != 0 && Elrevia.Vcl.Units.SysUtils.AnsiPos("&", caption) == 0)
						{
							string bestAvailable = stuff.LBestAvailable;
							InsertHotkey(ref caption, Elrevia.Delphi.Units.System.Copy(bestAvailable, bestAvailable?.Length ?? 0, 1), 0);
							Elrevia.Delphi.Units.System.Delete(ref stuff.LBestAvailable, stuff.LBestAvailable?.Length ?? 0, 1);
						}

						(stuff.LBest.get_Objects(index) as TMenuItem).acx = caption;
						index = index + 1;
					}
					while (index != lastBest);
				}
			}

			return result;
		}

		/// <summary>
		/// MenuChanged(true) leads to a rebuild, and for main menus PopulateMenu re-runs hotkey
		/// assignment under the new setting.
		/// </summary>
		internal void SetAutoHotkeys([In] TMenuItemAutoFlag value)
		{
			if (value != adc)
			{
				adc = value;
				MenuChanged(true);
			}
		}

		/// <summary>
		/// Hides redundant separators among the children: those before the first visible item, all
		/// but the last of each run between visible items, and those after the last visible item.
		/// It returns whether any child's visibility changed.
		/// </summary>
		internal bool InternalRethinkLines(bool force)
		{
			int index;
			TMenuItem lastLine;
			int last, upper;
			bool changed = false;
			if (force || ((int)TComponentHelper.get_ComponentState(this) & 16) == 0 && GetAutoLineReduction())
			{
				// First pass: visible separators before the first visible non-separator are
				// hidden, and that item's index is recorded.
				int lastVisible = 0;
				lastLine = null;
				last = Count - 1;
				index = 0;
				if (last >= index)
				{
					last = last + 1;
					do
					{
						if (this[index].adg)
							if (this[index].IsLine())
							{
								this[index].adg = false;
								changed = true;
							}
							else
							{
								lastVisible = index;
								break;
							}
						index = index + 1;
					}
					while (index != last);
				}

				// Second pass: each separator hides the previous separator still pending, and a
				// visible item after a pending separator shows it again. Example: [-,A,-,-,B,-]
				// keeps only the separator at index 3 between A and B.
				upper = Count - 1;
				index = lastVisible;
				if (upper >= index)
				{
					upper = upper + 1;
					do
					{
						if (this[index].IsLine())
						{
							if (lastLine != null && lastLine.adg)
							{
								lastLine.adg = false;
								changed = true;
							}
							lastLine = this[index];
						}
						else if (this[index].adg)
						{
							if (lastLine != null && !lastLine.adg)
							{
								lastLine.adg = true;
								changed = true;
							}
							lastLine = null;
							lastVisible = index;
						}

						index = index + 1;
					}
					while (index != upper);
				}

				// Third pass: visible separators after the last visible item are hidden, walking
				// back until that item is met.
				int stop = lastVisible;
				index = Count - 1;
				if (stop <= index)
				{
					stop = stop - 1;
					do
					{
						// The adg changes here bypass SetVisible, so no change notices fire per
						// item. RethinkLines raises one afterwards.
						if (this[index].adg)
							if (this[index].IsLine())
							{
								this[index].adg = false;
								changed = true;
							}
							else
								break;
						index = index - 1;
					}
					while (index != stop);
				}
			}

			return changed;
		}

		internal void SetAutoLineReduction([In] TMenuItemAutoFlag value)
		{
			if (value != ade)
			{
				ade = value;
				MenuChanged(true);
			}
		}

		/// <summary>
		/// Copies action properties onto this item. With CheckDefaults, a property is copied only
		/// while the item still holds its default: AutoCheck false, empty Caption or Hint, Checked
		/// false, Enabled and Visible true, HelpContext 0, GroupIndex 0, ImageIndex -1, ShortCut 0,
		/// no OnClick.
		/// </summary>
		protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
		{
			bool defaultValue = true;
			if (Sender is TCustomAction)
			{
				TCustomAction action = Sender as TCustomAction;
				if (!CheckDefaults || !AutoCheck)
					AutoCheck = action.AutoCheck;
				if (!CheckDefaults || Elrevia.Delphi.Units.System.CompareStr(Caption, "") == 0)
					Caption = action.Caption;
				if (!CheckDefaults || !Checked)
					Checked = action.Checked;
				if (!CheckDefaults || Enabled == defaultValue)
					Enabled = action.Enabled;
				if (!CheckDefaults || HelpContext == (THelpContext)0)
					HelpContext = action.HelpContext;
				if (!CheckDefaults || Elrevia.Delphi.Units.System.CompareStr(Hint, "") == 0)
					Hint = action.Hint;
				// GroupIndex is taken only for radio items, and the action's value is cut to a
				// byte.
				if (RadioItem)
					if (!CheckDefaults || GroupIndex == 0)
						GroupIndex = (byte)action.GroupIndex;
				if (!CheckDefaults || ImageIndex == -1)
					ImageIndex = action.ImageIndex;
				if (!CheckDefaults || (ushort)ShortCut == 0)
					ShortCut = action.ShortCut;
				if (!CheckDefaults || Visible == defaultValue)
					Visible = action.Visible;
				if (!CheckDefaults || get_OnClick() == null)
					set_OnClick(action.get_OnExecute());
			}
		}

		/// <summary>
		/// Owner-draw entry point. It gathers the canvas, rectangle, state and environment into
		/// info, then either hands off to the user handlers or paints through DrawLeftToRight or
		/// DrawRightToLeft.
		/// </summary>
		protected internal virtual void AdvancedDrawItem(TCanvas ACanvas, TRect ARect, TOwnerDrawState State, bool TopLevel)
		{
			bn info = default(bn);
			info.TopLevel = TopLevel;
			info.State = State;
			info.ARect = ARect;
			info.ACanvas = ACanvas;
			info.ParentMenu = GetParentMenu();
			info.ImageList = GetImageList();
			// Bit 1 of the owner-draw state marks the item as selected.
			info.Selected = ((int)info.State & 1) != 0;
			// Win98Plus needs a major version above 4, or 4 with a minor version above 0. Win2K
			// needs a major version above 4 and platform value 2. WinXP needs a major version of
			// at least 5 and a minor version of at least 1.
			info.Win98Plus = !(Elrevia.Vcl.Units.SysUtils.Win32MajorVersion <= 4 && (Elrevia.Vcl.Units.SysUtils.Win32MajorVersion != 4 || Elrevia.Vcl.Units.SysUtils.Win32MinorVersion <= 0));
			info.Win2K = !(Elrevia.Vcl.Units.SysUtils.Win32MajorVersion <= 4 || Elrevia.Vcl.Units.SysUtils.Win32Platform != 2);
			info.WinXP = !(Elrevia.Vcl.Units.SysUtils.Win32MajorVersion < 5 || Elrevia.Vcl.Units.SysUtils.Win32MinorVersion < 1);
			// User handlers take over only when the parent menu owner-draws or has images.
			// DrawItem (OnDrawItem) runs first, then OnAdvancedDrawItem if it is set, so both can
			// paint.
			if (info.ParentMenu != null)
				if (info.ParentMenu.OwnerDraw || info.ImageList != null)
					if (aeb != null || aea != null)
					{
						DrawItem(info.ACanvas, info.ARect, info.Selected);
						if (aeb == null)
						{
							return;
						}
						aeb(this, info.ACanvas, info.ARect, info.State);
						return;
					}
			// Without a parent menu, the right-to-left painter is used.
			if (info.ParentMenu != null && !info.ParentMenu.IsRightToLeft())
				DrawLeftToRight(this, ref info);
			else
				DrawRightToLeft(this, ref info);
		}

		/// <summary>
		/// Copies Enabled, HelpContext, Hint, ImageIndex, Caption, Visible and OnClick (as
		/// OnExecute) into an action. Checked, ShortCut, AutoCheck and GroupIndex are not copied.
		/// Any other destination goes to the generic persistent handling.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			if (Dest is TCustomAction)
			{
				TCustomAction action = (Dest as TCustomAction);
				action.Enabled = Enabled;
				action.HelpContext = HelpContext;
				action.Hint = Hint;
				action.ImageIndex = ImageIndex;
				action.Caption = Caption;
				action.Visible = Visible;
				action.set_OnExecute(get_OnClick());
			}
			else
				TPersistentHelper.AssignTo(this, Dest);
		}

		void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		/// <summary>
		/// Adds a load-only "ShortCutText" property: it has a reader but a null writer, so text
		/// shortcuts in streamed data are read and never written back.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
			Filer.DefineProperty("ShortCutText", new TReaderProc(this.ReadShortCutText), (TWriterProc) null, false);
		}

		void IPersistentHelper.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		/// <summary>
		/// Draws or measures (with DT_CALCRECT) the caption text through the Win32 DrawText call,
		/// using separator, default, disabled and right-to-left handling.
		/// </summary>
		protected internal void DoDrawText(TCanvas ACanvas, [In] string ACaption, ref TRect Rect, bool Selected, int Flags)
		{
			TMenu menu = GetParentMenu();
			// For a right-to-left parent menu, flag value 2 and DT_RTLREADING are added to the
			// caller's flags.
			if (menu?.IsRightToLeft() == true)
			{
				if ((Flags & 0) == 0)
				{
					Flags = Flags & -1 | 2;
				}
				else if ((Flags & 2) == 2)
				{
					Flags = Flags & -3 | 0;
				}

				Flags = Flags | Elrevia.Vcl.Windows.Unit.DT_RTLREADING;
			}

			string text = ACaption;
			// When measuring, an empty caption or a lone "&" gets a trailing space, so DrawText
			// has a character to measure.
			if ((Flags & Elrevia.Vcl.Windows.Unit.DT_CALCRECT) != 0)
				if (Elrevia.Delphi.Units.System.CompareStr(text, "") == 0 || text[0] == '&' && (text.Length == 1 || text[1] == (char)0))
					text = text + " ";
			// A separator is drawn as an edge 4 pixels below the rectangle's top. When measuring,
			// nothing is drawn and Rect is left unchanged.
			if (Elrevia.Delphi.Units.System.CompareStr(text, "-") == 0)
			{
				if ((Flags & Elrevia.Vcl.Windows.Unit.DT_CALCRECT) == 0)
				{
					TRect edge = Rect;
					edge.Top = edge.Top + 4;
					Elrevia.Vcl.Windows.Unit.DrawEdge(ACanvas.Handle, ref edge, 6u, 2u);
				}
			}
			else
			{
				// A clear brush lets the menu background that has already been painted show
				// through behind the text.
				ACanvas.Brush.Style = TBrushStyle.bsClear;
				if (Default)
					ACanvas.Font.Style = ACanvas.Font.Style | TFontStyles.fsBold;
				// A disabled, unselected caption is first drawn one pixel down and right in the
				// highlight color, then Rect is moved back, which gives an embossed look under the
				// final text.
				if (!Enabled)
				{
					if (!Selected)
					{
						Types.Unit.OffsetRect(ref Rect, 1, 1);
						ACanvas.Font.Color = Graphics.Unit.clBtnHighlight;
						Elrevia.Vcl.Windows.Unit.DrawText(ACanvas.Handle, text, text?.Length ?? 0, ref Rect, (uint)Flags);
						Types.Unit.OffsetRect(ref Rect, -1, -1);
					}

					// A selected disabled item uses the highlight color only when the selection
					// color equals the shadow color, which keeps the text distinct from the
					// background.
					if (Selected && Graphics.Unit.ColorToRGB(Graphics.Unit.clHighlight) == Graphics.Unit.ColorToRGB(Graphics.Unit.clBtnShadow))
						ACanvas.Font.Color = Graphics.Unit.clBtnHighlight;
					else
						ACanvas.Font.Color = Graphics.Unit.clBtnShadow;
				}

				Elrevia.Vcl.Windows.Unit.DrawText(ACanvas.Handle, text, text?.Length ?? 0, ref Rect, (uint)Flags);
			}
		}

		/// <summary>
		/// Raises OnDrawItem. AdvancedDrawItem calls this before OnAdvancedDrawItem.
		/// </summary>
		protected internal virtual void DrawItem(TCanvas ACanvas, TRect ARect, bool Selected)
		{
			if (aea != null)
				aea(this, ACanvas, ARect, Selected);
		}

		/// <summary>
		/// SetAction builds the action link from the returned value, so an override changes which
		/// link is created.
		/// </summary>
		protected internal virtual TMenuActionLink.gg GetActionLinkClass()
		{
			return TMenuActionLink.gg.clg;
		}

		/// <summary>
		/// Returns the native menu handle, creating it on first use.
		/// </summary>
		protected internal uint GetHandle()
		{
			if (acy == null)
				acy = new TMenuHandle();
			if (acy.Value == 0u)
			{
				// Items owned by a TPopupMenu get a popup menu; all others get a regular menu.
				if (TComponentHelper.get_Owner(this) is TPopupMenu)
					acy.Value = Elrevia.Vcl.Windows.Unit.CreatePopupMenu();
				else
					acy.Value = Elrevia.Vcl.Windows.Unit.CreateMenu();
				// A zero handle raises SOutOfResources instead of continuing with an invalid menu.
				if (acy.Value == 0u)
					Unit.MenuError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SOutOfResources"));
				// Population happens after the handle is stored, so Handle reads inside
				// PopulateMenu return it instead of creating another one.
				this.PopulateMenu();
			}

			return acy.Value;
		}

		/// <summary>
		/// The child list is created on the first Insert, so an item that never had children
		/// reports 0.
		/// </summary>
		protected internal int GetCount()
		{
			if (adp == null)
				return 0;
			else return adp.Count;
		}

		/// <summary>
		/// With no child list, MenuError raises SMenuIndexError. Otherwise indexing is left to the
		/// list.
		/// </summary>
		protected internal TMenuItem GetItem(int Index)
		{
			if (adp == null)
				Unit.MenuError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMenuIndexError"));
			return adp[Index] as TMenuItem;
		}

		/// <summary>
		/// A root item has no parent and reports -1.
		/// </summary>
		protected internal int GetMenuIndex()
		{
			int index = -1;
			if (adr != null)
				index = adr.IndexOf(this);
			return index;
		}

		/// <summary>
		/// maParent defers to the parent: the parent's boolean result indexes InvertedItemAutoFlags
		/// to pick a flag, which AutoFlagStates turns back into a boolean. A root item with
		/// maParent looks that flag up directly.
		/// </summary>
		protected internal bool GetAutoHotkeys()
		{
			TMenuItemAutoFlag flag = adc;
			if (flag == TMenuItemAutoFlag.maParent && Parent != null)
				flag = Unit.InvertedItemAutoFlags[Parent.GetAutoHotkeys() ? 1 : 0];
			return Unit.AutoFlagStates[(int) ((byte)flag)];
		}

		protected internal bool GetAutoLineReduction()
		{
			TMenuItemAutoFlag flag = ade;
			if (flag == TMenuItemAutoFlag.maParent && Parent != null)
				flag = Unit.InvertedItemAutoFlags[Parent.GetAutoLineReduction() ? 1 : 0];
			return Unit.AutoFlagStates[(int) ((byte)flag)];
		}

		/// <summary>
		/// Ensures a visible separator next to AItem, which must be a child of this item (otherwise
		/// SMenuNotFound). An adjacent existing separator is reused and made visible rather than
		/// adding a second one.
		/// </summary>
		protected internal int InsertNewLine(bool ABefore, TMenuItem AItem)
		{
			if (!Equals(AItem.Parent, this))
				Unit.MenuError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMenuNotFound"));
			int result;
			// Before: the result is the separator's index, either the reused one at
			// AItem.MenuIndex-1 or the new one at AItem's old index.
			if (ABefore)
				if (AItem.MenuIndex > 0 && this[AItem.MenuIndex - 1].IsLine())
				{
					result = AItem.MenuIndex - 1;
					this[AItem.MenuIndex - 1].Visible = true;
				}
				else
				{
					result = AItem.MenuIndex;
					Insert(AItem.MenuIndex, Unit.NewLine());
				}
			else if (AItem.MenuIndex < Count - 1 && this[AItem.MenuIndex + 1].IsLine())
			{
				// After: the result is the index just past the separator. Example: AItem at index
				// 3 with no separator after it, so a new separator goes to 4 and 5 is returned.
				result = AItem.MenuIndex + 2;
				this[AItem.MenuIndex + 1].Visible = true;
			}
			else
			{
				result = AItem.MenuIndex + 2;
				Insert(AItem.MenuIndex + 1, Unit.NewLine());
			}

			return result;
		}

		/// <summary>
		/// Reports the owner-drawn size: glyph space plus the caption and shortcut text width plus
		/// 7. OnMeasureItem gets the last say.
		/// </summary>
		protected internal virtual void MeasureItem(TCanvas ACanvas, ref int Width, ref int Height)
		{
			bool topLevel;
			// Menu-bar items start from the system menu metrics. Every branch below assigns Width,
			// so only the metric height survives for them.
			if (GetParentComponent() is TMainMenu)
			{
				topLevel = true;
				GetMenuSize(ref Height, ref Width);
			}
			else
				topLevel = false;
			TMenu menu = GetParentMenu();
			bool hasGlyph;
			TPopupAlignment alignment;
			TCustomImageList images = GetImageList();
			// A separator is 5 high. Its Width of -2 combines with the +7 and the measured width
			// below.
			if (Caption == "-")
			{
				Height = 5;
				Width = -2;
				hasGlyph = false;
			}
			else
			{
				// Bar items use the image list only when they have an ImageIndex. Dropdown items
				// reserve image-list space even without one, which keeps text columns aligned.
				if (images != null && (ImageIndex > -1 || !topLevel))
				{
					Width = images.Width;
					if (!topLevel)
						Height = images.Height;
					hasGlyph = true;
				}
				else if (adl != null && !adl.Empty)
				{
					Width = 16;
					if (!topLevel)
						Height = 16;
					hasGlyph = true;
				}
				else
				{
					// Without a glyph, -7 cancels the +7 added below, so the width is the text
					// alone.
					Width = -7;
					hasGlyph = false;
				}
			}

			// Example: a 16x16 image list on a dropdown item with 40-pixel text gives Width
			// 16+15+40+7 = 78 and Height 16+3 = 19.
			if (hasGlyph && !topLevel)
				Width = Width + 15;
			if (!topLevel)
				Height = Height + 3;
			int flags;
			string text;
			TRect bounds = Types.Unit.EmptyRect;
			if (menu != null)
				alignment = TPopupAlignment.paLeft;
			else if (menu is TPopupMenu)
				alignment = (menu as TPopupMenu).Alignment;
			else
				alignment = TPopupAlignment.paLeft;
			// The shortcut text is joined straight to the caption, without the tab used for the
			// native entry text.
			if ((ushort)ShortCut != 0)
				text = Caption + Unit.ShortCutToText(ShortCut);
			else
				text = Caption;
			flags = Unit.AlignmentOrder[(int) ((byte)alignment)] | Elrevia.Vcl.Windows.Unit.DT_SINGLELINE | Elrevia.Vcl.Windows.Unit.DT_EXPANDTABS | Elrevia.Vcl.Windows.Unit.DT_NOCLIP | Elrevia.Vcl.Windows.Unit.DT_CALCRECT;
			// Measures into an empty rectangle with DT_CALCRECT, so only its resulting width is
			// used.
			DoDrawText(ACanvas, text, ref bounds, false, flags);
			Width = Width + (bounds.Right - bounds.Left + 7);
			if (aec != null)
				aec(this, ACanvas, ref Width, ref Height);
		}

		void IMenuItem.MeasureItem(TCanvas ACanvas, ref int Width, ref int Height)
		{
			this.MeasureItem(ACanvas, ref Width, ref Height);
		}

		/// <summary>
		/// Passes the change to ady, which Insert sets to the parent's SubItemChanged and Delete
		/// clears. The root item of a TMenu reports a null source. When ady is null, the notice
		/// goes nowhere.
		/// </summary>
		protected internal virtual void MenuChanged(bool Rebuild)
		{
			TMenuItem source;
			if (Parent == null && TComponentHelper.get_Owner(this) is TMenu)
				source = null;
			else
				source = this;
			if (ady != null)
				ady(this, source, Rebuild);
		}

		/// <summary>
		/// After streaming, the action is re-applied with CheckDefaults true, so streamed values
		/// take precedence over the action's.
		/// </summary>
		protected internal virtual void Loaded()
		{
			TComponentHelper.Loaded(this);
			if (Action != null)
				ActionChange(Action, true);
			// Runs the rebuild that RebuildHandle put off while bit 2 of the component state was
			// set.
			if (adv)
				this.RebuildHandle();
		}

		void IVclComponent.Loaded()
		{
			this.Loaded();
		}

		protected internal virtual void Notification(Component AComponent, TOperation Operation)
		{
			TComponentHelper.Notification(this, AComponent, Operation);
			// On removal, the reference that matches the freed component (action, submenu images
			// or merged item) is cleared, so no freed object is used later.
			if (Operation == TOperation.opRemove)
				if (Equals(AComponent, Action))
					Action = null;
				else if (Equals(AComponent, adx))
					SubMenuImages = null;
				else if (Equals(AComponent, ads))
					this.SetMerged(null);
		}

		void IVclComponent.Notification(Component AComponent, TOperation Operation)
		{
			this.Notification(AComponent, Operation);
		}

		/// <summary>
		/// Like the other simple setters, this raises MenuChanged(true) only when the value really
		/// changes.
		/// </summary>
		protected internal void SetBreak(TMenuBreak Value)
		{
			if (adk != Value)
			{
				adk = Value;
				MenuChanged(true);
			}
		}

		protected internal void SetCaption([In] string Value)
		{
			if (Elrevia.Delphi.Units.System.CompareStr(acx, Value) != 0)
			{
				acx = Value;
				MenuChanged(true);
			}
		}

		/// <summary>
		/// Besides storing the value, updates the check mark in the parent's native menu by command
		/// id, which avoids a full rebuild. That update is skipped while bit 2 of the component
		/// state is set.
		/// </summary>
		protected internal void SetChecked(bool Value)
		{
			if (acz != Value)
			{
				acz = Value;
				if (adr != null && ((int)TComponentHelper.get_ComponentState(this) & 2) == 0)
					Elrevia.Vcl.Windows.Unit.CheckMenuItem(adr.Handle, adm, Elrevia.Vcl.Windows.Unit.MF_BYCOMMAND | Unit.CheckedFlags[Value ? 1 : 0]);
				// Checking a radio item unchecks its group siblings. Unchecking one leaves the
				// others as they are.
				if (Value && adf)
					TurnSiblingsOff();
			}
		}

		/// <summary>
		/// Streaming sets child order by moving the child through MenuIndex.
		/// </summary>
		protected internal virtual void SetChildOrder(Component Child, int Order)
		{
			((TMenuItem)Child).MenuIndex = Order;
		}

		void IVclComponent.SetChildOrder(Component Child, int Order)
		{
			this.SetChildOrder(Child, Order);
		}

		/// <summary>
		/// Only one default item per parent. When this one turns default, the others are cleared
		/// through adb directly, so only this item raises a change.
		/// </summary>
		protected internal void SetDefault(bool Value)
		{
			if (adb != Value)
			{
				if (Value && adr != null)
				{
					int index;
					int last = adr.Count - 1;
					index = 0;
					if (last >= index)
					{
						last = last + 1;
						do
						{
							if (adr[index].Default)
								adr[index].adb = false;
							index = index + 1;
						}
						while (index != last);
					}
				}

				adb = Value;
				MenuChanged(true);
			}
		}

		/// <summary>
		/// A rebuild is used when the platform value is 2 and the item has children, or when the
		/// parent is merged into another item. Otherwise the native entry is enabled or disabled by
		/// command id in the parent's menu.
		/// </summary>
		protected internal void SetEnabled(bool Value)
		{
			if (ada != Value)
			{
				ada = Value;
				if (Elrevia.Vcl.Units.SysUtils.Win32Platform == 2 && Count != 0 || Parent != null && Parent.adt != null)
					MenuChanged(true);
				else
				{
					if (adr != null && ((int)TComponentHelper.get_ComponentState(this) & 2) == 0)
						Elrevia.Vcl.Windows.Unit.EnableMenuItem(adr.Handle, adm, Elrevia.Vcl.Windows.Unit.MF_BYCOMMAND | Unit.EnabledFlags[Value ? 1 : 0]);
					MenuChanged(false);
				}

			}
		}

		/// <summary>
		/// Checks and adjusts sibling order first. If an earlier sibling has a higher index, the
		/// exception leaves adh unchanged.
		/// </summary>
		protected internal void SetGroupIndex(byte Value)
		{
			if (adh != Value)
			{
				// Passing this item's own position also raises siblings after it whose index is
				// lower than the new value.
				if (Parent != null)
					Parent.VerifyGroupIndex(Parent.IndexOf(this), Value);
				adh = Value;
				if (acz && adf)
					TurnSiblingsOff();
			}
		}

		protected internal void SetImageIndex([Elrevia.Vcl.ImgList.TImageIndex] int Value)
		{
			if (Value != adi)
			{
				adi = Value;
				MenuChanged(true);
			}
		}

		/// <summary>
		/// Moves the item among its siblings by removing it and re-inserting it, which rebuilds the
		/// parent's native menu and raises change notices.
		/// </summary>
		protected internal void SetMenuIndex(int Value)
		{
			if (adr != null)
			{
				int count = adr.Count;
				// The target is clamped to 0..Count-1. Example: 5 siblings and value 9 give 4.
				if (Value < 0)
					Value = 0;
				if (Value >= count)
					Value = count - 1;
				if (Value != MenuIndex)
				{
					// A local copy is kept because Remove clears adr, and Insert rejects an item
					// that still has a parent.
					TMenuItem parent = adr;
					parent.Remove(this);
					parent.Insert(Value, this);
				}
			}
		}

		protected internal void SetRadioItem(bool Value)
		{
			if (adf != Value)
			{
				adf = Value;
				if (acz && adf)
					TurnSiblingsOff();
				MenuChanged(true);
			}
		}

		protected internal void SetShortCut(TShortCut Value)
		{
			if (adq != Value)
			{
				adq = Value;
				MenuChanged(true);
			}
		}

		protected internal void SetVisible(bool Value)
		{
			if (Value != adg)
			{
				adg = Value;
				MenuChanged(true);
			}
		}

		/// <summary>
		/// Refreshes the merged item and this item's children through Unit.UpdateItem.
		/// </summary>
		protected internal void UpdateItems()
		{
			Unit.IterateMenus(new TIterator(Unit.UpdateItem), ads, this);
		}

		/// <summary>
		/// Shares adj with the Action property, so both read and replace the same link.
		/// </summary>
		protected internal TMenuActionLink ActionLink
		{
			get
			{
				return adj;
			}
			set
			{
				adj = value;
			}
		}

		/// <summary>
		/// New items start visible and enabled, inherit both auto flags from the parent, have no
		/// image (-1) and an empty hint, and take a command id from Unit.UniqueCommand.
		/// </summary>
		public TMenuItem(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			adg = true;
			ada = true;
			adc = TMenuItemAutoFlag.maParent;
			ade = TMenuItemAutoFlag.maParent;
			adm = Unit.UniqueCommand();
			adi = -1;
			ado = "";
			// The change link is how a registered SubMenuImages list reaches ImageListChange.
			adw = new Elrevia.Vcl.ImgList.TChangeLink();
			adw.set_OnChange(new TNotifyEvent(this.ImageListChange));
		}

		/// <summary>
		/// Tears the item down once. Disposed_ guards against running twice.
		/// </summary>
		public new virtual void Dispose()
		{
			if (!Disposed_)
			{
				Unit.ShortCutItems.ClearItem(this);
				// Detaching first makes the parent rebuild its native menu without this entry.
				if (adr != null)
				{
					adr.Remove(this);
					adr = null;
				}

				// Each child's own Dispose removes it from this list, so Count shrinks and the
				// loop ends.
				while (Count > 0)
					this[0].Free();
				// The merged link is undone only when a native handle exists.
				if (acy != null && acy.Value != 0u)
					this.SetMerged(null);
				// FreeAndNil takes a ref object, so each field passes through a temporary object
				// variable and is read back, leaving the field null.
				object handle = acy as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref handle);
				acy = handle as TMenuHandle;
				object items = adp as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref items);
				adp = items as TList;
				object actionLink = adj as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref actionLink);
				adj = actionLink as TMenuActionLink;
				object changeLink = adw as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref changeLink);
				adw = changeLink as Elrevia.Vcl.ImgList.TChangeLink;
				// Marks this item's command id as free again in the shared pool.
				if (adm != 0)
					Unit.CommandPool[(int) adm] = false;
				if (adl != null)
					adl.Free();
				base.Dispose();
				Disposed_ = true;
			}
		}

		public virtual void InitiateAction()
		{
			if (adj != null)
				adj.Update();
		}

		/// <summary>
		/// Inserts Item as a child at Index and wires it to this parent. An item that already has a
		/// parent is rejected with SMenuReinserted.
		/// </summary>
		public void Insert(int Index, TMenuItem Item)
		{
			if (Item.adr != null)
				Unit.MenuError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMenuReinserted"));
			if (adp == null)
				adp = new TList();
			// An item placed after a sibling with a higher GroupIndex is raised to that index.
			// Example: previous sibling 3 and new item 1, so the item becomes 3.
			if (Index - 1 >= 0 && Index - 1 < adp.Count && Item.GroupIndex < (adp[Index - 1] as TMenuItem).GroupIndex)
				Item.GroupIndex = (adp[Index - 1] as TMenuItem).GroupIndex;
			// Following siblings with a lower index are then raised to the new item's index.
			this.VerifyGroupIndex(Index, Item.GroupIndex);
			adp.Insert(Index, Item);
			Item.adr = this;
			// Wires the child's change notices to this item's SubItemChanged.
			Item.ady = new TMenuChangeEvent(this.SubItemChanged);
			if (acy != null && acy.Value != 0u)
				this.RebuildHandle();
			// A rebuild is requested only when the first child arrives, since that turns this item
			// into a submenu.
			MenuChanged(Count == 1);
		}

		/// <summary>
		/// Unlinks the child at Index without freeing it. A bad index or a missing list raises
		/// SMenuIndexError.
		/// </summary>
		public void Delete(int Index)
		{
			if (Index < 0 || adp == null || Index >= GetCount())
				Unit.MenuError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMenuIndexError"));
			TMenuItem item = adp[Index] as TMenuItem;
			adp.Delete(Index);
			item.adr = null;
			item.ady = null;
			if (acy != null && acy.Value != 0u)
				this.RebuildHandle();
			// A rebuild is requested only when the last child leaves, since the item stops being a
			// submenu.
			MenuChanged(Count == 0);
		}

		/// <summary>
		/// Frees children from last to first. Each child removes itself from this list while being
		/// disposed.
		/// </summary>
		public void Clear()
		{
			int index = Count - 1;
			if (index >= 0)
				do
				{
					this[index].Free();
					index--;
				}
				while (index != -1);
		}

		/// <summary>
		/// Does nothing for a disabled item.
		/// </summary>
		public virtual void Click()
		{
			if (Enabled)
			{
				// AutoCheck toggles Checked unless an action link handles AutoCheck itself.
				if (ActionLink == null && AutoCheck || ActionLink != null && !ActionLink.IsAutoCheckLinked() && AutoCheck)
					Checked = !Checked;
				// A handler that differs from the action's OnExecute is called directly.
				// Otherwise, when state bit 16 is clear, the link executes the action. Otherwise
				// OnClick is called if set.
				if (adz != null && Action != null && !((object)adz).Equals(Action.get_OnExecute()))
					adz(this);
				else if (((int)TComponentHelper.get_ComponentState(this) & 16) == 0 && ActionLink != null)
					adj.Execute(this);
				else if (adz != null)
					adz(this);
			}
		}

		/// <summary>
		/// Finds the first direct child whose caption matches ignoring "&amp;" hotkeys and case.
		/// Returns null if none matches.
		/// </summary>
		public TMenuItem Find(string ACaption)
		{
			int index, last;
			TMenuItem result = null;
			ACaption = Unit.StripHotkey(ACaption);
			last = Count - 1;
			index = 0;
			if (last >= index)
			{
				last = last + 1;
				do
				{
					if (Elrevia.Vcl.Units.SysUtils.WideSameText(ACaption, Unit.StripHotkey(this[index].Caption)))
					{
						result = this[index];
						break;
					}
					index = index + 1;
				}
				while (index != last);
			}

			return result;
		}

		public int IndexOf(TMenuItem Item)
		{
			int index = -1;
			if (adp != null)
				index = adp.IndexOf(Item);
			return index;
		}

		public bool IsLine()
		{
			return Elrevia.Delphi.Units.System.CompareStr(acx, "-") == 0;
		}

		/// <summary>
		/// Reports only direct children, in menu order.
		/// </summary>
		public virtual void GetChildren(TGetChildProc Proc, Component Root)
		{
			int last = Count - 1;
			int index = 0;
			if (last >= index)
			{
				last = last + 1;
				do
				{
					Proc(this[index]);
					index = index + 1;
				}
				while (index != last);
			}
		}

		/// <summary>
		/// Starts at the parent rather than this item, because SubMenuImages applies to an item's
		/// children. It takes the nearest ancestor that has one and falls back to the parent menu's
		/// Images.
		/// </summary>
		public TCustomImageList GetImageList()
		{
			TMenuItem item;
			TCustomImageList result = null;
			for (item = Parent; item != null && item.SubMenuImages == null; item = item.Parent)
			{
			}

			if (item != null)
				result = item.SubMenuImages;
			else
			{
				TMenu menu = GetParentMenu();
				if (menu != null)
					result = menu.Images;
			}

			return result;
		}

		/// <summary>
		/// Returns the menu that owns the parent when the parent is a root item with one. Otherwise
		/// returns the parent item itself, which is null for a root.
		/// </summary>
		public virtual Component GetParentComponent()
		{
			if (adr != null && adr.adu != null)
				return adr.adu;
			else
				return adr;
		}

		/// <summary>
		/// Walks parent links up to the root item and returns that root's adu.
		/// </summary>
		public TMenu GetParentMenu()
		{
			TMenuItem item = this;
			for (; item.adr != null; item = item.adr)
			{
			}
			return item.adu;
		}

		public virtual bool HasParent()
		{
			return true;
		}

		/// <summary>
		/// With no children, a line is added and 0 is returned. Otherwise the result is
		/// InsertNewLine's index before the first child.
		/// </summary>
		public int NewTopLine()
		{
			int result = 0;
			if (Count == 0)
				Add(Unit.NewLine());
			else
				result = InsertNewLine(true, this[0]);
			return result;
		}

		/// <summary>
		/// With no children, a line is added and 0 is returned. Otherwise the result is the index
		/// just past the separator after the last child.
		/// </summary>
		public int NewBottomLine()
		{
			int result = 0;
			if (Count == 0)
				Add(Unit.NewLine());
			else
				result = InsertNewLine(false, this[Count - 1]);
			return result;
		}

		public int InsertNewLineBefore(TMenuItem AItem)
		{
			return InsertNewLine(true, AItem);
		}

		public int InsertNewLineAfter(TMenuItem AItem)
		{
			return InsertNewLine(false, AItem);
		}

		public void Add(TMenuItem Item)
		{
			Insert(GetCount(), Item);
		}

		/// <summary>
		/// A null array adds nothing.
		/// </summary>
		public void Add([In] params TMenuItem[] AItems)
		{
			int last = (AItems != null ? AItems.Length : 0) - 1;
			int index = 0;
			if (last >= index)
			{
				last = last + 1;
				do
				{
					Add(AItems[index]);
					index = index + 1;
				}
				while (index != last);
			}
		}

		/// <summary>
		/// Raises SMenuNotFound when Item is not a direct child.
		/// </summary>
		public void Remove(TMenuItem Item)
		{
			int index = IndexOf(Item);
			if (index == -1)
				Unit.MenuError(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SMenuNotFound"));
			Delete(index);
		}

		/// <summary>
		/// Forces hotkey assignment whatever AutoHotkeys says, and raises a rebuilding change only
		/// when it reports a result.
		/// </summary>
		public bool RethinkHotkeys()
		{
			bool result = this.InternalRethinkHotkeys(true);
			if (result)
				MenuChanged(true);
			return result;
		}

		/// <summary>
		/// Forces separator reduction whatever AutoLineReduction says, and raises a rebuilding
		/// change only when visibility changed.
		/// </summary>
		public bool RethinkLines()
		{
			bool result = this.InternalRethinkLines(true);
			if (result)
				MenuChanged(true);
			return result;
		}

		/// <summary>
		/// Detaches from the current parent, then attaches to a TMenu's root Items or to a
		/// TMenuItem. Any other component leaves the item detached.
		/// </summary>
		public virtual void SetParentComponent(Component Value)
		{
			if (adr != null)
				adr.Remove(this);
			if (Value != null)
				if (Value is TMenu)
					(Value as TMenu).Items.Add(this);
				else if (Value is TMenuItem)
					(Value as TMenuItem).Add(this);
		}

		/// <summary>
		/// Native id of this item's entry, used by SetChecked and SetEnabled for MF_BYCOMMAND
		/// updates.
		/// </summary>
		[Browsable(false)]
		public ushort Command
		{
			get
			{
				return adm;
			}
		}

		[Browsable(false)]
		public uint Handle
		{
			get
			{
				return GetHandle();
			}
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return GetCount();
			}
		}

		/// <summary>
		/// Gives child access by position through GetItem.
		/// </summary>
		[IndexerName("Items"), Browsable(false)]
		public TMenuItem this[int Index]
		{
			get
			{
				return GetItem(Index);
			}
		}

		[Browsable(false)]
		public int MenuIndex
		{
			get
			{
				return GetMenuIndex();
			}
			set
			{
				SetMenuIndex(value);
			}
		}

		[Browsable(false)]
		public TMenuItem Parent
		{
			get
			{
				return adr;
			}
		}

		[Browsable(true)]
		public TBasicAction Action
		{
			get
			{
				return GetAction();
			}
			set
			{
				this.SetAction(value);
			}
		}

		[DefaultValue((short)0), Browsable(true)]
		public bool AutoCheck
		{
			get
			{
				return aed;
			}
			set
			{
				aed = value;
			}
		}

		[DefaultValue((short)2), Browsable(true)]
		public TMenuItemAutoFlag AutoHotkeys
		{
			get
			{
				return adc;
			}
			set
			{
				this.SetAutoHotkeys(value);
			}
		}

		[DefaultValue((short)2), Browsable(true)]
		public TMenuItemAutoFlag AutoLineReduction
		{
			get
			{
				return ade;
			}
			set
			{
				this.SetAutoLineReduction(value);
			}
		}

		[Browsable(true)]
		public Elrevia.Vcl.Graphics.TBitmap Bitmap
		{
			get
			{
				return GetBitmap();
			}
			set
			{
				this.SetBitmap(value);
			}
		}
		[DefaultValue((short)0), Browsable(true)]
		public TMenuBreak Break
		{
			get
			{
				return adk;
			}
			set
			{
				SetBreak(value);
			}
		}

		public string Caption
		{
			get
			{
				return acx;
			}
			set
			{
				SetCaption(value);
			}
		}

		/// <summary>
		/// The stored_X members expose the IsXStored checks for streaming.
		/// </summary>
		public bool stored_Caption()
		{
			return IsCaptionStored();
		}

		public bool Checked
		{
			get
			{
				return acz;
			}
			set
			{
				SetChecked(value);
			}
		}

		public bool stored_Checked()
		{
			return IsCheckedStored();
		}
		[Browsable(true)]
		public TCustomImageList SubMenuImages
		{
			get
			{
				return adx;
			}
			set
			{
				this.SetSubMenuImages(value);
			}
		}

		[DefaultValue((short)0), Browsable(true)]
		public bool Default
		{
			get
			{
				return adb;
			}
			set
			{
				SetDefault(value);
			}
		}

		public bool Enabled
		{
			get
			{
				return ada;
			}
			set
			{
				SetEnabled(value);
			}
		}

		public bool stored_Enabled()
		{
			return IsEnabledStored();
		}

		[DefaultValue((short)0), Browsable(true)]
		public byte GroupIndex
		{
			get
			{
				return adh;
			}
			set
			{
				SetGroupIndex(value);
			}
		}

		public THelpContext HelpContext
		{
			get
			{
				return adn;
			}
			set
			{
				adn = value;
			}
		}

		public bool stored_HelpContext()
		{
			return IsHelpContextStored();
		}

		public string Hint
		{
			get
			{
				return ado;
			}
			set
			{
				ado = value;
			}
		}

		public bool stored_Hint()
		{
			return IsHintStored();
		}

		public int ImageIndex
		{
			[return: Elrevia.Vcl.ImgList.TImageIndex]
			get
			{
				return adi;
			}
			[param: Elrevia.Vcl.ImgList.TImageIndex]
			set
			{
				SetImageIndex(value);
			}
		}

		public bool stored_ImageIndex()
		{
			return IsImageIndexStored();
		}

		[DefaultValue((short)0), Browsable(true)]
		public bool RadioItem
		{
			get
			{
				return adf;
			}
			set
			{
				SetRadioItem(value);
			}
		}

		public TShortCut ShortCut
		{
			get
			{
				return adq;
			}
			set
			{
				SetShortCut(value);
			}
		}

		public bool stored_ShortCut()
		{
			return IsShortCutStored();
		}

		public bool Visible
		{
			get
			{
				return adg;
			}
			set
			{
				SetVisible(value);
			}
		}

		public bool stored_Visible()
		{
			return IsVisibleStored();
		}

		public TNotifyEvent get_OnClick()
		{
			return adz;
		}

		public void set_OnClick(TNotifyEvent Value)
		{
			adz = Value;
		}
		public bool stored_OnClick()
		{
			return IsOnClickStored();
		}

		/// <summary>
		/// Single-handler event: add replaces the stored handler instead of combining, and remove
		/// clears it only when the same delegate is passed.
		/// </summary>
		public event TNotifyEvent OnClick
		{
			add
			{
				set_OnClick(value);
			}
			remove
			{
				if ((object)get_OnClick() == (object)value)
					set_OnClick(null);
			}
		}

		public TMenuDrawItemEvent get_OnDrawItem()
		{
			return aea;
		}

		public void set_OnDrawItem(TMenuDrawItemEvent Value)
		{
			aea = Value;
		}

		public event TMenuDrawItemEvent OnDrawItem
		{
			add
			{
				set_OnDrawItem(value);
			}
			remove
			{
				if ((object)get_OnDrawItem() == (object)value)
					set_OnDrawItem(null);
			}
		}

		public TAdvancedMenuDrawItemEvent get_OnAdvancedDrawItem()
		{
			return aeb;
		}

		public void set_OnAdvancedDrawItem(TAdvancedMenuDrawItemEvent Value)
		{
			aeb = Value;
		}

		public event TAdvancedMenuDrawItemEvent OnAdvancedDrawItem
		{
			add
			{
				set_OnAdvancedDrawItem(value);
			}
			remove
			{
				if ((object)get_OnAdvancedDrawItem() == (object)value)
					set_OnAdvancedDrawItem(null);
			}
		}

		public TMenuMeasureItemEvent get_OnMeasureItem()
		{
			return aec;
		}

		public void set_OnMeasureItem(TMenuMeasureItemEvent Value)
		{
			aec = Value;
		}

		public event TMenuMeasureItemEvent OnMeasureItem
		{
			add
			{
				set_OnMeasureItem(value);
			}
			remove
			{
				if ((object)get_OnMeasureItem() == (object)value)
					set_OnMeasureItem(null);
			}
		}

		/// <summary>
		/// These component and object members forward to TComponentHelper, TPersistentHelper or
		/// TObjectHelper. Explicit interface implementations call the virtual methods, so overrides
		/// are still used.
		/// </summary>
		[return: Elrevia.Vcl.Classes.TComponentName]
		protected internal string GetName()
		{
			return TComponentHelper.GetName(this);
		}

		public string Name
		{
			[return: Elrevia.Vcl.Classes.TComponentName]
			get
			{
				return GetName();
			}
			[param: Elrevia.Vcl.Classes.TComponentName]
			set
			{
				SetName(value);
			}
		}

		protected internal virtual void SetName([In] [Elrevia.Vcl.Classes.TComponentName] string NewName)
		{
			TComponentHelper.SetName(this, NewName);
		}

		void IVclComponent.SetName(string NewName)
		{
			this.SetName(NewName);
		}

		void IVclComponent.set_Name(string NewName)
		{
			this.SetName(NewName);
		}

		public bool stored_Name()
		{
			return TComponentHelper.stored_Name(this);
		}

		[return: Elrevia.Vcl.Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}

		[Elrevia.Vcl.Variant, Browsable(true)]
		public object Tag
		{
			[return: Elrevia.Vcl.Variant]
			get
			{
				return GetTag();
			}
			[param: Elrevia.Vcl.Variant]
			set
			{
				SetTag(value);
			}
		}

		protected internal void SetTag([Elrevia.Vcl.Variant] object Value)
		{
			TComponentHelper.SetTag(this, Value);
		}

		protected internal void ChangeName([In] [Elrevia.Vcl.Classes.TComponentName] string NewName)
		{
			TComponentHelper.ChangeName(this, NewName);
		}

		protected internal virtual Component GetChildOwner()
		{
			return TComponentHelper.GetChildOwner(this);
		}

		Component IVclComponent.GetChildOwner()
		{
			return this.GetChildOwner();
		}

		protected internal virtual Component GetChildParent()
		{
			return TComponentHelper.GetChildParent(this);
		}

		Component IVclComponent.GetChildParent()
		{
			return this.GetChildParent();
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return TComponentHelper.GetOwner(this);
		}

		MarshalByRefObject IPersistentHelper.GetOwner()
		{
			return this.GetOwner();
		}

		protected internal TComponentSite GetSiteObject()
		{
			return TComponentHelper.GetSiteObject(this);
		}

		protected internal void HandleDisposed(object Sender, EventArgs Args)
		{
			TComponentHelper.HandleDisposed(this, Sender, Args);
		}

		protected internal virtual void PaletteCreated()
		{
			TComponentHelper.PaletteCreated(this);
		}

		void IVclComponent.PaletteCreated()
		{
			this.PaletteCreated();
		}

		protected internal virtual void ReadState(TReader Reader)
		{
			TComponentHelper.ReadState(this, Reader);
		}

		void IVclComponent.ReadState(TReader Reader)
		{
			this.ReadState(Reader);
		}

		protected internal void SetAncestor(bool Value)
		{
			TComponentHelper.SetAncestor(this, Value);
		}

		protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)] bool SetChildren)
		{
			TComponentHelper.SetDesigning(this, Value, SetChildren);
		}

		protected internal void SetInline(bool Value)
		{
			TComponentHelper.SetInline(this, Value);
		}

		protected internal void SetDesignInstance(bool Value)
		{
			TComponentHelper.SetDesignInstance(this, Value);
		}

		protected internal virtual void Updating()
		{
			TComponentHelper.Updating(this);
		}

		void IVclComponent.Updating()
		{
			this.Updating();
		}

		protected internal virtual void Updated()
		{
			TComponentHelper.Updated(this);
		}

		void IVclComponent.Updated()
		{
			this.Updated();
		}

		protected internal virtual void ValidateRename(Component AComponent, [In] string CurName, [In] string NewName)
		{
			TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
		}

		void IVclComponent.ValidateRename(Component AComponent, string CurName, string NewName)
		{
			this.ValidateRename(AComponent, CurName, NewName);
		}

		protected internal virtual void ValidateContainer(Component AComponent)
		{
			TComponentHelper.ValidateContainer(this, AComponent);
		}

		void IVclComponent.ValidateContainer(Component AComponent)
		{
			this.ValidateContainer(AComponent);
		}

		protected internal virtual void ValidateInsert(Component AComponent)
		{
			TComponentHelper.ValidateInsert(this, AComponent);
		}

		void IVclComponent.ValidateInsert(Component AComponent)
		{
			this.ValidateInsert(AComponent);
		}

		protected internal virtual void WriteState(TWriter Writer)
		{
			TComponentHelper.WriteState(this, Writer);
		}

		void IVclComponent.WriteState(TWriter Writer)
		{
			this.WriteState(Writer);
		}

		public void DestroyComponents()
		{
			TComponentHelper.DestroyComponents(this);
		}

		public void Destroying()
		{
			TComponentHelper.Destroying(this);
		}

		public virtual bool ExecuteAction(TBasicAction Action)
		{
			return TComponentHelper.ExecuteAction(this, Action);
		}

		public Component FindComponent([In] string AName)
		{
			return TComponentHelper.FindComponent(this, AName);
		}

		public void FreeNotification(Component AComponent)
		{
			TComponentHelper.FreeNotification(this, AComponent);
		}

		public void RemoveFreeNotification(Component AComponent)
		{
			TComponentHelper.RemoveFreeNotification(this, AComponent);
		}

		public virtual string GetNamePath()
		{
			return TComponentHelper.GetNamePath(this);
		}

		public void InsertComponent(Component AComponent)
		{
			TComponentHelper.InsertComponent(this, AComponent);
		}

		public void RemoveComponent(Component AComponent)
		{
			TComponentHelper.RemoveComponent(this, AComponent);
		}

		public void SetSubComponent(bool IsSubComponent)
		{
			TComponentHelper.SetSubComponent(this, IsSubComponent);
		}

		public virtual bool UpdateAction(TBasicAction Action)
		{
			return TComponentHelper.UpdateAction(this, Action);
		}

		public bool IsImplementorOf([In] object I)
		{
			return TComponentHelper.IsImplementorOf(this, I);
		}

		public bool ReferenceInterface([In] object I, TOperation Operation)
		{
			return TComponentHelper.ReferenceInterface(this, I, Operation);
		}

		public static void ChangeComponentName(Component Instance, [In] string NewName)
		{
			TComponentHelper.ChangeComponentName(Instance, NewName);
		}

		public static void SetComponentParent(Component Instance, Component Parent)
		{
			TComponentHelper.SetComponentParent(Instance, Parent);
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual IDesignerNotify GetRootDesigner()
		{
			return TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(MetaTMenuItem Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(MetaTMenuItem Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Elrevia.Delphi.ClassReference ClassParent(MetaTMenuItem Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(MetaTMenuItem Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(MetaTMenuItem Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(MetaTMenuItem Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(MetaTMenuItem Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces Unit's type initializer to run before any TMenuItem member, so its flag tables
		/// and pools exist.
		/// </summary>
		static TMenuItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		/// <summary>
		/// Default left-to-right painting: fills the background, draws a glyph column on the left,
		/// then the caption, and for dropdown items the shortcut on the right.
		/// </summary>
		private static void DrawLeftToRight([In] TMenuItem item, [In] ref bn info)
		{
			// From the WinXP test on, selected or hot items use the menu highlight colors, and bar
			// items use the menu bar color.
			if (info.WinXP)
				if (((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_SELECTED) != 0 || ((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_HOTLIGHT) != 0)
				{
					info.ACanvas.Brush.Color = Graphics.Unit.clMenuHighlight;
					info.ACanvas.Font.Color = Graphics.Unit.clHighlightText;
				}
				else if (info.TopLevel)
					info.ACanvas.Brush.Color = Graphics.Unit.clMenuBar;
			// Before the WinXP test is met, a selected item's background is painted later, after
			// the glyph rectangle is known.
			if (!info.Selected || info.WinXP)
				info.ACanvas.FillRect(info.ARect);
			if (info.ParentMenu != null)
				info.Alignment = TPopupAlignment.paLeft;
			else if (info.ParentMenu is TPopupMenu)
				info.Alignment = (info.ParentMenu as TPopupMenu).Alignment;
			else
				info.Alignment = TPopupAlignment.paLeft;
			// The glyph rectangle starts one pixel inside the item's top-left corner.
			info.GlyphRect.Left = info.ARect.Left + 1;
			info.GlyphRect.Top = info.ARect.Top + 1;
			// A separator gets no glyph, and its Right of -4 places the text area, after the +2
			// growth and +1 below, near the left edge.
			if (Elrevia.Delphi.Units.System.CompareStr(item.Caption, "-") == 0)
			{
				info.ACanvas.FillRect(info.ARect);
				info.GlyphRect.Left = 0;
				info.GlyphRect.Right = -4;
				info.DrawGlyph = false;
			}
			else
			{
				// The image list is used when the index is valid, or for a checked item without a
				// bitmap, which then gets a drawn check mark.
				if (info.ImageList != null && (item.ImageIndex > -1 && item.ImageIndex < info.ImageList.Count || item.Checked && (item.adl == null || item.adl.Empty)))
					info.DrawImage = true;
				else
					info.DrawImage = false;
				if (info.DrawImage || item.adl != null && !item.adl.Empty)
				{
					info.DrawGlyph = true;
					if (info.DrawImage)
					{
						info.GlyphRect.Right = info.GlyphRect.Left + info.ImageList.Width;
						info.GlyphRect.Bottom = info.GlyphRect.Top + info.ImageList.Height;
					}
					else
					{
						info.GlyphRect.Right = info.GlyphRect.Left + 16;
						info.GlyphRect.Bottom = info.GlyphRect.Top + 16;
					}

					// Before the WinXP test is met, a checked glyph sits on a block one pixel
					// larger: patterned when not selected, plain button face when selected.
					if (item.Checked && !info.WinXP)
					{
						info.GlyphRect.Right = info.GlyphRect.Right + 1;
						info.GlyphRect.Bottom = info.GlyphRect.Bottom + 1;
						info.OldBrushColor = info.ACanvas.Brush.Color;
						if (((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_SELECTED) == 0)
						{
							info.OldBrushColor = info.ACanvas.Brush.Color;
							info.ACanvas.Brush.Bitmap = Graphics.Unit.AllocPatternBitmap(Graphics.Unit.clBtnFace, Graphics.Unit.clBtnHighlight);
							info.ACanvas.FillRect(info.GlyphRect);
						}
						else
						{
							info.ACanvas.Brush.Color = Graphics.Unit.clBtnFace;
							info.ACanvas.FillRect(info.GlyphRect);
						}

						info.ACanvas.Brush.Color = info.OldBrushColor;
						info.GlyphRect.Left = info.GlyphRect.Left + 1;
						info.GlyphRect.Top = info.GlyphRect.Top + 1;
					}

					if (info.DrawImage)
						if (item.ImageIndex > -1 && item.ImageIndex < info.ImageList.Count)
							info.ImageList.Draw(info.ACanvas, info.GlyphRect.Left, info.GlyphRect.Top, item.ImageIndex, item.Enabled);
						else
						{
							// A checked item with no usable image index draws a bitmap loaded with
							// LoadBitmap, centered in the glyph box. Example: box width 16 and
							// bitmap width 12 give Left + (16-12)/2 + 1 = Left + 3.
							info.Glyph = new Graphics.TBitmap();
							try
							{
								info.Glyph.Transparent = true;
								info.Glyph.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(0, 32760);
								info.OldBrushColor = info.ACanvas.Font.Color;
								info.ACanvas.Font.Color = Graphics.Unit.clBtnText;
								info.ACanvas.Draw(info.GlyphRect.Left + (info.GlyphRect.Right - info.GlyphRect.Left - info.Glyph.Width) / 2 + 1, info.GlyphRect.Top + (info.GlyphRect.Bottom - info.GlyphRect.Top - info.Glyph.Height) / 2 + 1, info.Glyph);
								info.ACanvas.Font.Color = info.OldBrushColor;
							}
							finally
							{
								info.Glyph.Free();
							}
						}
					else
					{
						// A smaller bitmap is centered in the glyph box. The box is restored
						// afterwards, so the later layout uses the full box.
						info.SaveRect = info.GlyphRect;
						if (item.adl.Width < info.GlyphRect.Right - info.GlyphRect.Left)
						{
							info.GlyphRect.Left = info.GlyphRect.Left + (info.GlyphRect.Right - info.GlyphRect.Left - item.adl.Width) / 2 + 1;
							info.GlyphRect.Right = info.GlyphRect.Left + item.adl.Width;
						}

						if (item.adl.Height < info.GlyphRect.Bottom - info.GlyphRect.Top)
						{
							info.GlyphRect.Top = info.GlyphRect.Top + (info.GlyphRect.Bottom - info.GlyphRect.Top - item.adl.Height) / 2 + 1;
							info.GlyphRect.Bottom = info.GlyphRect.Top + item.adl.Height;
						}

						info.ACanvas.StretchDraw(info.GlyphRect, item.adl);
						info.GlyphRect = info.SaveRect;
					}

					if (item.Checked)
					{
						info.GlyphRect.Right = info.GlyphRect.Right - 1;
						info.GlyphRect.Bottom = info.GlyphRect.Bottom - 1;
					}
				}
				else
				{
					// Without a glyph, dropdown items still reserve the image list's width, which
					// keeps captions aligned with items that have images.
					if (info.ImageList != null && !info.TopLevel)
					{
						info.GlyphRect.Right = info.GlyphRect.Left + info.ImageList.Width;
						info.GlyphRect.Bottom = info.GlyphRect.Top + info.ImageList.Height;
					}
					else
					{
						info.GlyphRect.Right = info.GlyphRect.Left;
						info.GlyphRect.Bottom = info.GlyphRect.Top;
					}

					info.DrawGlyph = false;
				}
			}

			// The glyph box is grown by 1 on the top and left and by 2 on the right and bottom to
			// frame the edge. Example: a 16-pixel list at (0,0) gives (1,1)-(17,17), then
			// (0,0)-(19,19).
			info.GlyphRect.Left = info.GlyphRect.Left - 1;
			info.GlyphRect.Top = info.GlyphRect.Top - 1;
			info.GlyphRect.Right = info.GlyphRect.Right + 2;
			info.GlyphRect.Bottom = info.GlyphRect.Bottom + 2;
			// Before the WinXP test is met, checked items, and selected items with a glyph, get an
			// edge whose style is picked by the checked state.
			if (item.Checked || info.Selected && info.DrawGlyph)
				if (!info.WinXP)
					Elrevia.Vcl.Windows.Unit.DrawEdge(info.ACanvas.Handle, ref info.GlyphRect, (uint)Unit.ImageOffsets[item.Checked ? 1 : 0], 15u);
			// The selection fill starts right of the glyph when there is one, so the glyph keeps
			// its own background.
			if (info.Selected)
			{
				if (info.DrawGlyph)
					info.ARect.Left = info.GlyphRect.Right + 1;
				if (!info.Win98Plus || !info.TopLevel)
					info.ACanvas.Brush.Color = Graphics.Unit.clHighlight;
				info.ACanvas.FillRect(info.ARect);
			}

			if (info.TopLevel && info.Win98Plus && !info.WinXP)
			{
				if (info.Selected)
					Elrevia.Vcl.Windows.Unit.DrawEdge(info.ACanvas.Handle, ref info.ARect, 2u, 15u);
				else if (((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_HOTLIGHT) != 0)
					Elrevia.Vcl.Windows.Unit.DrawEdge(info.ACanvas.Handle, ref info.ARect, 4u, 15u);
				if (!info.Selected)
					Types.Unit.OffsetRect(ref info.ARect, 0, -1);
			}

			// The text area starts 1 pixel right of the glyph box plus 2 more. In the example
			// above, this gives Left 22.
			if (!info.Selected || !info.DrawGlyph)
				info.ARect.Left = info.GlyphRect.Right + 1;
			info.ARect.Left = info.ARect.Left + 2;
			info.ARect.Right = info.ARect.Right - 1;
			// The alignment is looked up in AlignmentOrder. When the state asks for no
			// accelerators, DT_HIDEPREFIX hides the "&" underline.
			info.DrawStyle = Elrevia.Vcl.Windows.Unit.DT_EXPANDTABS | Elrevia.Vcl.Windows.Unit.DT_SINGLELINE | Unit.AlignmentOrder[(int) ((byte)info.Alignment)];
			if (info.Win2K && ((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_NOACCEL) != 0)
				info.DrawStyle = info.DrawStyle | Elrevia.Vcl.Windows.Unit.DT_HIDEPREFIX;
			info.SaveRect = info.ARect;
			if (((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_DEFAULT) != 0)
				info.ACanvas.Font.Style = Graphics.TFontStyles.fsBold;
			// The first call only measures: DT_CALCRECT shrinks ARect to the text size, which the
			// next step uses to center the text vertically.
			item.DoDrawText(info.ACanvas, item.Caption, ref info.ARect, info.Selected, info.DrawStyle | Elrevia.Vcl.Windows.Unit.DT_CALCRECT | Elrevia.Vcl.Windows.Unit.DT_NOCLIP);
			// Example: a saved height of 20 and a text height of 14 move the text down by 3.
			Types.Unit.OffsetRect(ref info.ARect, 0, (info.SaveRect.Bottom - info.SaveRect.Top - (info.ARect.Bottom - info.ARect.Top)) / 2);
			if (info.TopLevel && info.Selected && info.Win98Plus && !info.WinXP)
				Types.Unit.OffsetRect(ref info.ARect, 1, 0);
			item.DoDrawText(info.ACanvas, item.Caption, ref info.ARect, info.Selected, info.DrawStyle);
			// Dropdown items draw the shortcut right-aligned from where the caption ended to 10
			// pixels short of the right edge.
			if ((ushort)item.ShortCut != 0 && !info.TopLevel)
			{
				info.ARect.Left = info.ARect.Right;
				info.ARect.Right = info.SaveRect.Right - 10;
				item.DoDrawText(info.ACanvas, Unit.ShortCutToText(item.ShortCut), ref info.ARect, info.Selected, Elrevia.Vcl.Windows.Unit.DT_RIGHT);
			}
		}

		/// <summary>
		/// Mirror of DrawLeftToRight: the glyph column hugs the right edge, the caption sits to its
		/// left, and the shortcut is drawn from x = 10.
		/// </summary>
		private static void DrawRightToLeft([In] TMenuItem item, [In] ref bn info)
		{
			if (info.WinXP)
				if (((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_SELECTED) != 0 || ((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_HOTLIGHT) != 0)
				{
					info.ACanvas.Brush.Color = Graphics.Unit.clMenuHighlight;
					info.ACanvas.Font.Color = Graphics.Unit.clHighlightText;
				}
				else if (info.TopLevel)
					info.ACanvas.Brush.Color = Graphics.Unit.clMenuBar;
			// Here a selected item gets its background filled up front only when the WinXP test is
			// met and the item is unchecked.
			if (!info.Selected || info.WinXP && !item.Checked)
				info.ACanvas.FillRect(info.ARect);
			if (info.ParentMenu != null)
				info.Alignment = TPopupAlignment.paLeft;
			else if (info.ParentMenu is TPopupMenu)
				info.Alignment = (info.ParentMenu as TPopupMenu).Alignment;
			else
				info.Alignment = TPopupAlignment.paLeft;
			// The glyph box is anchored one pixel inside the right edge and grows leftward.
			info.GlyphRect.Right = info.ARect.Right - 1;
			info.GlyphRect.Top = info.ARect.Top + 1;
			if (Elrevia.Delphi.Units.System.CompareStr(item.Caption, "-") == 0)
			{
				info.ACanvas.FillRect(info.ARect);
				info.GlyphRect.Left = info.GlyphRect.Right + 2;
				info.GlyphRect.Right = 0;
				info.DrawGlyph = false;
			}
			else
			{
				if (info.ImageList != null && (item.ImageIndex > -1 && item.ImageIndex < info.ImageList.Count || item.Checked && (item.adl == null || item.adl.Empty)))
					info.DrawImage = true;
				else
					info.DrawImage = false;
				if (info.DrawImage || item.adl != null && !item.adl.Empty)
				{
					info.DrawGlyph = true;
					if (info.DrawImage)
					{
						info.GlyphRect.Left = info.GlyphRect.Right - info.ImageList.Width;
						info.GlyphRect.Bottom = info.GlyphRect.Top + info.ImageList.Height;
					}
					else
					{
						info.GlyphRect.Left = info.GlyphRect.Right - 16;
						info.GlyphRect.Bottom = info.GlyphRect.Top + 16;
					}

					// This path draws the checked block whether or not the WinXP test is met.
					if (item.Checked)
					{
						info.GlyphRect.Left = info.GlyphRect.Left - 1;
						info.GlyphRect.Bottom = info.GlyphRect.Bottom + 1;
						info.OldBrushColor = info.ACanvas.Brush.Color;
						if (((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_SELECTED) == 0)
						{
							info.OldBrushColor = info.ACanvas.Brush.Color;
							info.ACanvas.Brush.Bitmap = Graphics.Unit.AllocPatternBitmap(Graphics.Unit.clBtnFace, Graphics.Unit.clBtnHighlight);
							info.ACanvas.FillRect(info.GlyphRect);
						}
						else
						{
							info.ACanvas.Brush.Color = Graphics.Unit.clBtnFace;
							info.ACanvas.FillRect(info.GlyphRect);
						}

						info.ACanvas.Brush.Color = info.OldBrushColor;
						info.GlyphRect.Right = info.GlyphRect.Right - 1;
						info.GlyphRect.Top = info.GlyphRect.Top + 1;
					}

					if (info.DrawImage)
						if (item.ImageIndex > -1 && item.ImageIndex < info.ImageList.Count)
							info.ImageList.Draw(info.ACanvas, info.GlyphRect.Left, info.GlyphRect.Top, item.ImageIndex, item.Enabled);
						else
						{
							info.Glyph = new Graphics.TBitmap();
							try
							{
								info.Glyph.Transparent = true;
								info.Glyph.Handle = Elrevia.Vcl.Windows.Unit.LoadBitmap(0, 32760);
								info.OldBrushColor = info.ACanvas.Font.Color;
								info.ACanvas.Font.Color = Graphics.Unit.clBtnText;
								info.ACanvas.Draw(info.GlyphRect.Left + (info.GlyphRect.Right - info.GlyphRect.Left - info.Glyph.Width) / 2 + 1, info.GlyphRect.Top + (info.GlyphRect.Bottom - info.GlyphRect.Top - info.Glyph.Height) / 2 + 1, info.Glyph);
								info.ACanvas.Font.Color = info.OldBrushColor;
							}
							finally
							{
								info.Glyph.Free();
							}
						}
					else
					{
						info.SaveRect = info.GlyphRect;
						if (item.adl.Width < info.GlyphRect.Right - info.GlyphRect.Left)
						{
							// A smaller bitmap is centered by moving the Right edge in, then Left
							// is derived from the bitmap width.
							info.GlyphRect.Right = info.GlyphRect.Right - (info.GlyphRect.Right - info.GlyphRect.Left - item.adl.Width) / 2 + 1;
							info.GlyphRect.Left = info.GlyphRect.Right - item.adl.Width;
						}

						if (item.adl.Height < info.GlyphRect.Bottom - info.GlyphRect.Top)
						{
							info.GlyphRect.Top = info.GlyphRect.Top + (info.GlyphRect.Bottom - info.GlyphRect.Top - item.adl.Height) / 2 + 1;
							info.GlyphRect.Bottom = info.GlyphRect.Top + item.adl.Height;
						}

						info.ACanvas.StretchDraw(info.GlyphRect, item.adl);
						info.GlyphRect = info.SaveRect;
					}

					if (item.Checked)
					{
						info.GlyphRect.Right = info.GlyphRect.Right - 1;
						info.GlyphRect.Bottom = info.GlyphRect.Bottom - 1;
					}
				}
				else
				{
					if (info.ImageList != null && !info.TopLevel)
					{
						info.GlyphRect.Left = info.GlyphRect.Right - info.ImageList.Width;
						info.GlyphRect.Bottom = info.GlyphRect.Top + info.ImageList.Height;
					}
					else
					{
						info.GlyphRect.Left = info.GlyphRect.Right;
						info.GlyphRect.Bottom = info.GlyphRect.Top;
					}

					info.DrawGlyph = false;
				}
			}

			info.GlyphRect.Left = info.GlyphRect.Left - 1;
			info.GlyphRect.Top = info.GlyphRect.Top - 1;
			info.GlyphRect.Right = info.GlyphRect.Right + 2;
			info.GlyphRect.Bottom = info.GlyphRect.Bottom + 2;
			// An edge is drawn for checked items, or for selected items with a glyph when the
			// WinXP test is not met.
			if (item.Checked || info.Selected && info.DrawGlyph && !info.WinXP)
				Elrevia.Vcl.Windows.Unit.DrawEdge(info.ACanvas.Handle, ref info.GlyphRect, (uint)Unit.ImageOffsets[item.Checked ? 1 : 0], 15u);
			if (info.Selected)
			{
				if (info.DrawGlyph)
					info.ARect.Right = info.GlyphRect.Left - 1;
				if (!info.Win98Plus || !info.TopLevel)
					info.ACanvas.Brush.Color = Graphics.Unit.clHighlight;
				info.ACanvas.FillRect(info.ARect);
			}

			if (info.TopLevel && info.Win98Plus && !info.WinXP)
			{
				if (info.Selected)
					Elrevia.Vcl.Windows.Unit.DrawEdge(info.ACanvas.Handle, ref info.ARect, 2u, 15u);
				else if (((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_HOTLIGHT) != 0)
					Elrevia.Vcl.Windows.Unit.DrawEdge(info.ACanvas.Handle, ref info.ARect, 4u, 15u);
				if (!info.Selected)
					Types.Unit.OffsetRect(ref info.ARect, 0, -1);
			}

			// The text ends 1 pixel left of the glyph box.
			if (!info.Selected || !info.DrawGlyph)
				info.ARect.Right = info.GlyphRect.Left - 1;
			info.ARect.Left = info.ARect.Left + 2;
			info.ARect.Right = info.ARect.Right - 1;
			info.DrawStyle = Elrevia.Vcl.Windows.Unit.DT_EXPANDTABS | Elrevia.Vcl.Windows.Unit.DT_SINGLELINE | Unit.AlignmentOrder[(int) ((byte)info.Alignment)];
			if (info.Win2K && ((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_NOACCEL) != 0)
				info.DrawStyle = info.DrawStyle | Elrevia.Vcl.Windows.Unit.DT_HIDEPREFIX;
			info.SaveRect = info.ARect;
			if (((int)info.State & Elrevia.Vcl.Windows.Unit.ODS_DEFAULT) != 0)
				info.ACanvas.Font.Style = Graphics.TFontStyles.fsBold;
			item.DoDrawText(info.ACanvas, item.Caption, ref info.ARect, info.Selected, info.DrawStyle | Elrevia.Vcl.Windows.Unit.DT_CALCRECT | Elrevia.Vcl.Windows.Unit.DT_NOCLIP);
			// After measuring, the horizontal extent is reset to the full text area so alignment
			// applies across it, and only the vertical centering offset is kept.
			info.ARect.Left = info.SaveRect.Left;
			info.ARect.Right = info.SaveRect.Right;
			Types.Unit.OffsetRect(ref info.ARect, 0, (info.SaveRect.Bottom - info.SaveRect.Top - (info.ARect.Bottom - info.ARect.Top)) / 2);
			if (info.TopLevel && info.Selected && info.Win98Plus)
				Types.Unit.OffsetRect(ref info.ARect, 1, 0);
			item.DoDrawText(info.ACanvas, item.Caption, ref info.ARect, info.Selected, info.DrawStyle);
			if ((ushort)item.ShortCut != 0 && !info.TopLevel)
			{
				// The shortcut box starts at x = 10 and is exactly as wide as the text.
				string shortCutText = Unit.ShortCutToText(item.ShortCut);
				info.ARect.Left = 10;
				info.ARect.Right = info.ARect.Left + info.ACanvas.TextWidth(shortCutText);
				item.DoDrawText(info.ACanvas, shortCutText, ref info.ARect, info.Selected, Elrevia.Vcl.Windows.Unit.DT_RIGHT);
			}
		}

		/// <summary>
		/// Fills in the system menu width and height. If the metrics call fails, the caller's
		/// values are left unchanged.
		/// </summary>
		private static void GetMenuSize([In] ref int height, [In] ref int width)
		{
			tagNONCLIENTMETRICS metrics = default(tagNONCLIENTMETRICS);
			if (Forms.Unit.GetNonClientMetrics(ref metrics))
			{
				width = metrics.iMenuWidth;
				height = metrics.iMenuHeight;
			}
		}

		/// <summary>
		/// Claims hotkey by removing its first occurrence from the pool. Pos is 1-based with 0 for
		/// not found. Example: pool "ABC" and hotkey "B" leave "AC" and return true.
		/// </summary>
		private static bool UseHotkey([In] ref ax stuff, [In] string hotkey)
		{
			int position = Elrevia.Delphi.Units.System.Pos(hotkey, stuff.LAvailable);
			bool found = position != 0;
			if (found)
				Elrevia.Delphi.Units.System.Delete(ref stuff.LAvailable, position, 1);
			return found;
		}

		/// <summary>
		/// Records the current pass as the best: captions that got a hotkey first, then the
		/// unplaced items with their current captions. LBestCount counts only the placed ones, and
		/// the remaining pool is kept for the FarEast fallback.
		/// </summary>
		private static void SaveBest([In] ref ax stuff)
		{
			stuff.LBest.Assign(stuff.LDid);
			stuff.LBestCount = stuff.LDid.Count;
			int index;
			int last = stuff.LDoing.Count - 1;
			index = 0;
			if (last >= index)
			{
				last = last + 1;
				do
				{
					stuff.LBest.AddObject((stuff.LDoing.get_Objects(index) as TMenuItem).acx, stuff.LDoing.get_Objects(index));
					index = index + 1;
				}
				while (index != last);
			}

			stuff.LBestAvailable = stuff.LAvailable;
		}

		/// <summary>
		/// Inserts "&amp;" at a 1-based position. Position 0 leaves the caption unchanged.
		/// </summary>
		private static void InsertHotkey(ref string caption, [In] string hotkey, int position)
		{
			if (position != 0)
				Elrevia.Delphi.Units.System.Insert("&", ref caption, position);
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTMenuItem : Elrevia.Delphi.ClassReference
		{
			/// <summary>
			/// Records TMenuItem's type handle, which is what this class reference describes.
			/// </summary>
			public MetaTMenuItem()
			{
				FInstanceTypeHandle = (typeof(TMenuItem)).TypeHandle;
			}

			/// <summary>
			/// Keeps a shared instance in cle and runs TMenuItem's static initialization, so Unit's
			/// tables are ready too.
			/// </summary>
			static MetaTMenuItem()
			{
				cle = new TMenuItem.MetaTMenuItem();
				RuntimeHelpers.RunClassConstructor(typeof(TMenuItem).TypeHandle);
			}

			/// <summary>
			/// Builds an item for the given owner through the public constructor.
			/// </summary>
			public virtual object Create(Component AOwner)
			{
				return new TMenuItem(AOwner);
			}

			protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
			{
				TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
			}
		}
	}
}
