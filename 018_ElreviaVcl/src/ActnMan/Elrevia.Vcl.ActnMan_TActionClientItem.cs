/*
 * Keeps one action-manager menu or toolbar entry in step with its action and its on-screen
 * control. Setting Action builds a TActionClientLink whose change events call ActionChange, which
 * copies the action's caption, image, shortcut, visibility, help context, and the control's
 * enabled state, hint and click handler into the item. Most setters store a value, then ask the
 * control, if any, to recalculate its bounds or repaint. Usage counts and session numbers feed
 * Unused, which caches its answer in fHideUnused until fCheckUnused is set again. The control is
 * freed whenever the action, the control itself or the owning collection changes, and on Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.ActnMan
{
	public partial class TActionClientItem : TActionClient
	{
		/// <summary>
		/// Bit masks tested against the integer value of a component's ComponentState: csLoading
		/// while it is being streamed in, csDesigning in the form designer.
		/// </summary>
		private const int csLoading = 1;
		private const int csDesigning = 16;

		/// <summary>
		/// Created lazily by SetAction and freed when the action is cleared; GetAction reads the
		/// action through it, so a null link means no action.
		/// </summary>
		internal TActionClientLink fActionLink;
		/// <summary>
		/// Dirty flag for Unused: while true the cached fHideUnused answer is recomputed. Usage,
		/// session, parent-usage and constructor changes all set it.
		/// </summary>
		internal bool fCheckUnused;
		internal TCustomActionControl fControl;
		internal int fUsageCount;
		internal TShortCut fShortCut;
		/// <summary>
		/// Starts at TMergeRange.MinValue; SetMergeIndex shifts later siblings when it changes.
		/// </summary>
		internal TMergeRange fMergeIndex;
		internal bool fSeparator;
		internal bool fShowCaption;
		internal bool fShowShortCut;
		internal string fShortCutText;
		internal int fImageIndex;
		internal int fLastSession;
		internal bool fHideUnused;
		internal bool fShowGlyph;
		internal THelpContext fHelpContext;
		
		protected internal void ActionChanged(object Sender)
		{
			// Reacts only to changes from the action this item is currently linked to.
			if(object.Equals(Sender, Action))
				ActionChange(Sender, true);
		}
		
		protected internal void SetAction([In] TContainedAction Value)
		{
			// A null value only frees the link; an existing control is left in place.
			if(Value == null )
			{
				object tempRef_fActionLink = fActionLink as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRef_fActionLink);
				fActionLink = tempRef_fActionLink as TActionClientLink;
			}
			else if(!object.Equals(Value, Action))
			{
				// Any control built for the previous action is freed, because a new one is
				// requested from the parent's action bar further down.
				if(Control != null)
				{
					object tempRef_fControl = fControl as object;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRef_fControl);
					fControl = tempRef_fControl as TCustomActionControl;
				}
				
				if(ActionLink == null )
					fActionLink = Activator.CreateInstance(GetActionLinkClass(), new object[]{this}) as TActionClientLink;
				
				ActionLink.Action = Value;
				ActionLink.set_OnChange(ActionChanged);
				// Defaults are respected while either the action or the action manager is still
				// loading, so streamed item values are not overwritten; otherwise every action
				// value is copied.
				ActionChange(Value, ((int)TComponentHelper.get_ComponentState(Value) & csLoading) != 0 || ActionClients.ActionManager.Loading);
				// Asks the action to notify the action manager when it is freed.
				Value.FreeNotification(((( Collection ) as TActionClients )).ActionManager);
				
				if(ActionClients.ParentItem!= null )
				{
					// The new control is built by the parent item's action bar if it has one,
					// otherwise by its child action bar; a top-level item gets no control here.
					if(ActionClients.ParentItem.ActionBar!= null )
						ActionClients.ParentItem.ActionBar.CreateControl(this);
					else if(ActionClients.ParentItem.ChildActionBar!= null )
						ActionClients.ParentItem.ChildActionBar.CreateControl(this);
				}
			}
		}
		
		protected internal void SetUsageCount([In] int Value)
		{
			// int.MaxValue wraps to 0, so ResetUsageData's increments start over instead of
			// staying pinned at the maximum.
			if(Value == int.MaxValue )
				fUsageCount = 0;
			else
				fUsageCount = Value;
			
			fCheckUnused = true;
			
			if(fControl != null )
				fControl.Invalidate();
		}
		
		protected internal TActionClients GetActionClients()
		{
			return (TActionClients)((( Collection ) as TActionClients ));
		}
		
		protected internal void SetShortCut([In] TShortCut Value)
		{
			if(fShortCut != Value)
			{
				fShortCut = Value;
				// The display text is cached once here and read later through ShortCutText.
				fShortCutText = Elrevia.Vcl.Menus.Unit.ShortCutToText(Value);
				Refresh();
			}
		}
		
		protected internal void SetControl([In] TCustomActionControl Value)
		{
			if(!object.Equals(fControl, Value))
			{
				// The old control is freed before the new one is stored, so an item owns at most
				// one control.
				object tempRef_fControl = fControl as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRef_fControl);
				fControl = tempRef_fControl as TCustomActionControl;
				fControl = Value;

				if(fControl!= null )
				{
					// Pushes the action's values into the new control with defaults respected,
					// then gives the control its back reference to this item.
					ActionChange(Action, true);
					fControl.ActionClient = this;
				}
			}
		}
		
		protected internal void SetMergeIndex([In] TMergeRange Value)
		{
			// Shift the merge indexes of the following items along with this one.
			if((Value > fMergeIndex) || (Index == 0) || (ActionClients[Index - 1].fMergeIndex == TMergeRange.MinValue))
			{
				int I;
				// Later items that shared the old index take the new one; others keep their
				// distance from it. For example, changing 2 to 5 moves a following item at 3 to 5
				// + |2 - 3| = 6.
				for(I = Index + 1; I <= Collection.Count - 1; I += 1)
				{
					TActionClientItem LItem = ActionClients[I];
					if(fMergeIndex == LItem.fMergeIndex)
						LItem.fMergeIndex = Value;
					else
						LItem.fMergeIndex = (TMergeRange)((int)Value + System.Math.Abs((int)fMergeIndex - (int)LItem.fMergeIndex));
				}
						
				fMergeIndex = Value;
			}
		}
		
		protected internal void SetShowShortCut([In] bool Value)
		{
			if(fShowShortCut != Value)
			{
				fShowShortCut = Value;
				
				if(fControl!= null )
				{
					// Showing or hiding the shortcut changes the control's width, so its parent
					// has to lay its controls out again.
					fControl.CalcBounds();
					fControl.Parent.Realign();
				}
			}
		}
		
		protected internal void SetImageIndex([In, TImageIndex] int Value) 
		{
			if(fImageIndex != Value)
			{
				fImageIndex = Value;
				
				if(Control!= null )
				{
					Control.CalcBounds();
					Control.Invalidate();
				}
			}
		}
		
		protected internal void SetCaption([In] string Value)
		{
			// Null and empty captions count as equal, so switching between them triggers no
			// update.
			if((fo ?? "") != (Value ?? ""))
			{
				fo = Value;
				// A caption of "-" or "|" makes the item a separator, but only while no action is
				// linked.
				fSeparator = Action== null && ( Value == "-" || Value == "|" );
				
				if(Separator)
				{
					// A separator carries no action and no shortcut; clearing Action through
					// SetAction frees the link.
					Action = null;
					ShortCut = 0;
				}
				
				if(fControl!= null )
					Control.Caption = Value;
			}
		}
		
		protected internal void SetShowCaption([In] bool Value)
		{
			if(fShowCaption != Value)
			{
				// Once loading is over, an item without a glyph cannot hide its caption while its
				// control owns no components, because nothing would be left to show.
				if(((int)TComponentHelper.get_ComponentState(ActionClients.ActionManager) & csLoading) == 0 && !HasGlyph())
					fShowCaption = Value || (fControl != null && TComponentHelper.get_ComponentCount(fControl) == 0);
				else
					fShowCaption = Value;

				Refresh();
			}
		}
		
		protected internal string GetDesignerCaption()
		{
			if(Unit.ActionBarDesigner != null )
			{
				string r = fo;
				// In the designer, an item with no caption and no action is shown as
				// "ActionClientItem" plus its index, for example "ActionClientItem3"; the stored
				// caption stays empty.
				if(( r!= null ? r.Length : 0 ) == 0 && Action== null )
					return Elrevia.Vcl.Units.SysUtils.Format("ActionClientItem%d", new object[]{Index});
			}
			return fo;
		}
		
		protected internal TContainedAction GetAction()
		{
			TContainedAction Result = null;
			if(ActionLink!= null )
				Result = ActionLink.Action as TContainedAction;
			return Result;
		}
		
		protected internal void SetShowGlyph([In] bool Value)
		{
			if(fShowGlyph != Value)
			{
				fShowGlyph = Value;
				
				if(fControl!= null )
					fControl.CalcBounds();
			}
		}
		
		protected internal bool GetIsCustomCaption()
		{
			// The caption is streamed only when it differs from the action's caption, ignoring
			// case, or when no TCustomAction is linked.
			if(Action!= null && (Action is TCustomAction))
				return Elrevia.Vcl.Units.SysUtils.WideCompareText(Caption, ((TCustomAction)Action).Caption) != 0;
			else
				return true;
		}
		
		protected internal TActionClient GetParentItem()
		{
			if(ActionClients != null )
				return ActionClients.ParentItem;
			
			return null;
		}
		
		protected internal void SetLastSession([In] int Value)
		{
			if(fLastSession != Value)
			{
				fLastSession = Value;
				fCheckUnused = true;
			}
		}

		protected internal bool IsHelpContextStored() 
		{
			// Help context is streamed unless the link reports it as still following the action.
			return ( ActionLink == null || !ActionLink.HelpContextLinked() );
		}

		/// <summary>
		/// With CheckDefaults true, a value is copied only where the item still holds its default
		/// (empty, zero, -1 for the image index, or true), so values set by hand survive; with
		/// false, every value is copied.
		/// </summary>
		protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
		{
			// Enabled and Visible default to true, so with defaults respected they are copied only
			// while still true.
			bool IgnoreCheckDeaults = true;
			if(Sender is TCustomAction)
			{
				TCustomAction Action = ( Sender as TCustomAction );
				
				if(fControl != null )
				{
					if(!CheckDefaults || ( fControl.Enabled == IgnoreCheckDeaults ))
						fControl.Enabled = Action.Enabled;
					
					if(!CheckDefaults || string.IsNullOrEmpty(fControl.Hint))
						fControl.Hint = Action.Hint;
					
					if(!CheckDefaults || fControl.get_OnClick() == null )
						fControl.set_OnClick(Action.get_OnExecute());
				}
				
				if(!CheckDefaults || string.IsNullOrEmpty(Caption) )
					Caption = Action.Caption;
				
				if(!CheckDefaults || ImageIndex == -1 )
					ImageIndex = Action.ImageIndex;
				
				if(!CheckDefaults || ShortCut == 0 )
					ShortCut = Action.ShortCut;
				
				if(!CheckDefaults || Visible == IgnoreCheckDeaults )
					Visible = Action.Visible;
				
				if(!CheckDefaults || HelpContext == 0 )
					HelpContext = Action.HelpContext;
			}
		}
		
		protected internal override void ColorChanged()
		{
			if(fControl != null )
			{
				// clDefault makes the control take its parent's colour and clNone makes it
				// transparent; any other value is applied directly.
				if(fColor == Elrevia.Vcl.Graphics.Unit.clDefault )
					fControl.ParentColor = true;
				else if(fColor == Elrevia.Vcl.Graphics.Unit.clNone )
					fControl.Transparent = true;
				else
					fControl.Color = Color;
			}
		}
		
		protected internal virtual Type GetActionLinkClass() 
		{
			return typeof(TActionClientLink);
		}
		
		protected override string GetDisplayName()
		{
			string Result = base.GetDisplayName();

			// Display name falls back from the item's caption to the action's caption, then to the
			// inherited name.
			if(( Caption != null ? Caption.Length : 0 ) > 0)
				Result = Caption;
			else if(Action is TCustomAction)
			{
				TCustomAction LAction = (TCustomAction)Action;
				if(( LAction.Caption != null ? LAction.Caption.Length : 0 ) > 0)
					Result = LAction.Caption;
			}
			return Result;
		}
		
		protected internal override void SetChangesAllowed([In] TChangesAllowedSet Value)
		{
			base.SetChangesAllowed(Value);
			
			// Transmit the changes to parent item
			if(ParentItem is TActionClientItem && (byte)ChangesAllowed < ( (byte) ActionClients.ParentItem.ChangesAllowed ) )
				ParentItem.fChangesAllowed = ChangesAllowed;
		}
		
		protected override void SetCollection(TCollection Value)
		{
			// The control belongs to the current action bar, so it is freed and the bar resized
			// before the item moves to another collection.
			if(fControl != null )
			{
				object tempRef_fControl = fControl as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRef_fControl);
				fControl = tempRef_fControl as TCustomActionControl;
				
				if(ActionBar!= null )
					ActionBar.DoResize();
			}
			base.SetCollection(Value);
		}

		protected override void SetIndex(int Value)
		{
			// The control is told to reposition after the index moves, and the designer is
			// notified of the action bar change.
			base.SetIndex(Value);
			
			if(fControl!= null )
				fControl.PositionChanged();
			
			Unit.NotifyDesigner(ActionBar);
		}
		
		protected internal override void SetVisible([In] bool Value)
		{
			// Also runs when the flag already matches but the control's visibility has drifted
			// from it.
			if(fVisible != Value || ( Control != null && Control.Visible != Value ) )
			{
				fVisible = Value;
				
				if(fControl!= null && ( fControl.Visible != Value ) )
					fControl.Visible = fVisible;
					
				if(fActionBar!= null )
				{
					if(fActionBar.Visible != Value)
					{
						// An action bar docked in a TXToolDockForm is hidden by hiding that
						// floating form; otherwise the bar's own visibility follows the item.
						if(fActionBar.Parent is TXToolDockForm)
							fActionBar.Parent.Visible = false;
						else
							fActionBar.Visible = fVisible;
					}
					
					// At design time no bounds are recalculated.
					if(((int)TComponentHelper.get_ComponentState(fActionBar) & csDesigning) == 0)
						Refresh();
				}
			}
		}
		
		public void ResetUsageData()
		{
			// A usage count of -1 turns counting off for this item.
			if(fUsageCount != -1)
			{
				fUsageCount += 1;
				fCheckUnused = true;
			}
			
			fLastSession = ActionClients.ActionManager.ActionBars.SessionCount;
			
			TActionClient ParentItem = ActionClients.ParentItem;
			
			if(ParentItem!= null )
			{
				// Walks up the owning collections until it reaches the TActionBars, whose session
				// count is used instead of the action manager's.
				TActionClientsCollection ActionBars = ActionClients.ParentItem.OwningCollection;
				
				while(ActionBars!= null && !(ActionBars is TActionBars))
					ActionBars = ActionBars.ParentItem.OwningCollection;
				
				if(ActionBars!= null )
					fLastSession = (( ActionBars ) as TActionBars ).SessionCount;
				
				// Each ancestor item is counted as used too, gets the same session number and must
				// re-evaluate Unused, so opening a sub-item keeps its menus visible.
				if(ParentItem!= null )
					do {
						
						if(ParentItem is TActionClientItem)
						{
							(((( ParentItem ) as TActionClientItem ))).fCheckUnused = true;
							
							if((((( ParentItem ) as TActionClientItem ))).fUsageCount != -1)
								(((( ParentItem ) as TActionClientItem ))).fUsageCount += 1;
							
							(((( ParentItem ) as TActionClientItem ))).LastSession = fLastSession;
						}
						ParentItem = ParentItem.OwningCollection.ParentItem;
					} while(!(ParentItem == null));
			}
		}
		
		public TActionClientItem(TCollection Collection):base(Collection)
		{
			// Defaults: no image (-1), minimum merge index, caption, glyph and shortcut all shown,
			// usage count and session 0, and Unused must be computed on first call.
			fImageIndex = -1;
			fMergeIndex = TMergeRange.MinValue;
			fShowCaption = true;
			fShowGlyph = true;
			fShowShortCut = true;
			fCheckUnused = true;
			fUsageCount = 0;
			fLastSession = 0;
		}
		
		public override void Dispose()
		{
			// Disposed_ guards against freeing the link and control twice.
			if(!Disposed_)
			{
				object tempRef_fActionLink = fActionLink as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRef_fActionLink);
				fActionLink = tempRef_fActionLink as TActionClientLink;
				
				object tempRef_fControl = fControl as object;
				Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref tempRef_fControl);
				fControl = tempRef_fControl as TCustomActionControl;
				
				base.Dispose();
				
				Disposed_ = true;
			}
		}
		
		public override void Assign(System.MarshalByRefObject Source)
		{
			base.Assign(Source);
			
			if(Source is TActionClientItem)
			{
				// Property copies are batched inside BeginUpdate/EndUpdate; the finally block
				// ensures EndUpdate still runs if a setter throws.
				if(Collection!= null )
					Collection.BeginUpdate();
				
				try 
				{
					// Action is assigned first, so the explicit values copied after it override
					// whatever the action supplied.
					Action = ( Source as TActionClientItem ).Action;
					Caption = ( Source as TActionClientItem ).Caption;
					HelpContext = ( Source as TActionClientItem ).HelpContext;
					ImageIndex = ( Source as TActionClientItem ).ImageIndex;
					MergeIndex = ( Source as TActionClientItem ).MergeIndex;
					LastSession = ( Source as TActionClientItem ).LastSession;
					ShowCaption = ( Source as TActionClientItem ).ShowCaption;
					ShowGlyph = ( Source as TActionClientItem ).ShowGlyph;
					ShowShortCut = ( Source as TActionClientItem ).ShowShortCut;
					ShortCut = ( Source as TActionClientItem ).ShortCut;
					UsageCount = ( Source as TActionClientItem ).UsageCount;
					
					// Sub-items are copied only when the source has created its item collection.
					if(( Source as TActionClientItem ).fr != null )
						Items.Assign(( ( Source as TActionClientItem ).Items ));
				} finally { 
					
					if(Collection!= null )
						Collection.EndUpdate();
				}
			}
		}
		
		public bool HasGlyph()
		{
			// A glyph exists when the image index is valid in the action manager's image list
			// (only if ShowGlyph is on) or in the linked action's list.
			bool Result =
				( ShowGlyph && OwningCollection!= null && HasGlyph( this, OwningCollection.ActionManager ) )
				|| ( Action!= null && HasGlyph( this, Action.ActionList ) );
			return Result;
		}
		
		public virtual void InitiateAction()
		{
			if(ActionLink!= null )
				ActionLink.Update();
		}
		
		public override void Refresh()
		{
			if(fControl != null )
				fControl.CalcBounds();
		}
		
		public bool Unused()
		{
			bool I = fHideUnused;

			// Without the dirty flag the cached answer is returned unchanged.
			if(fCheckUnused)
			{
				if(ActionClients.HideUnused)
				{
					TCustomActionManager ActionManager = ActionClients.ActionManager;

					// A separator is judged by the usage of its neighbouring items, stopping at an
					// adjacent separator; its dirty flag is never cleared, so it is re-evaluated
					// on every call.
					if(this.Separator)
					{
						for(int J = Index - 1; J >= 0; J--)
						{
							if(Index > 0)
							{
								if(ActionClients[Index - 1].Separator)
									break;
								else
								{
									I = !ActionManager.GetUsage(ActionClients[Index - 1]);
									if(I)
										break;
								}
							}
						}
						
						if(I)
						{
							for(int J = 0; J <= Collection.Count - 1; J++)
							{
								if(Index < Collection.Count - 1)
								{
									if(ActionClients[Index + 1].Separator)
										break;
									else
									{
										I = !ActionManager.GetUsage(ActionClients[Index + 1]);
										if(I)
											break;
									}
								}
							}
						}
					}
					else
					{
						// An item the manager reports as not used still counts as used while any
						// of its sub-items is visible.
						I = !ActionManager.GetUsage(this);
						if(I && Items.Count > 0)
							I = !HasVisibleItems();
							
						fCheckUnused = false;
					}
					
					fHideUnused = I;
				}
				else
					I = false;
			}

			return I;
		}
		
		[Browsable(false)]
		public TActionClients ActionClients { get { return GetActionClients(); } }
		
		[Browsable(false)]
		public TActionClientLink ActionLink { get { return fActionLink; } set { fActionLink = value; } }
		
		[Browsable(false)]
		public bool CheckUnused { get { return fCheckUnused; } set { fCheckUnused = value; } }
		
		[Browsable(false)]
		public TCustomActionControl Control { get { return fControl; } [param: In] set { SetControl(value); } }
		
		[Browsable(false)]
		public TActionClient ParentItem { get { return GetParentItem(); } }
		
		[Browsable(false)]
		public bool Separator { get { return fSeparator; } }
		
		[Browsable(false)]
		public string ShortCutText { get { return fShortCutText; } }
		
		[Browsable(true)]
		public TContainedAction Action { get { return GetAction(); } [param: In] set { SetAction(value); } }

		[Browsable(true)]
		[MergableProperty(false)]
		public string Caption
		{
			get
			{
				// The getter goes through GetDesignerCaption, so in the designer it can return a
				// generated name instead of the stored caption.
				return GetDesignerCaption(); 
			}

			[param: In]
			set
			{
				SetCaption(value); 
			}
		}
		public bool stored_Caption() { return GetIsCustomCaption(); }

		[Browsable(true)]
		[MergableProperty(false)]
		public THelpContext HelpContext
		{
			get
			{
				return fHelpContext;
			}

			set
			{
				fHelpContext = value;
			}

		}
		public bool stored_HelpContext() { return IsHelpContextStored(); }

		[DefaultValue(-1)]
		[Browsable(true)]
		[TImageIndex]
		public int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				return fImageIndex;
			}

			[param: In, TImageIndex]
			set
			{
				SetImageIndex(value);
			}
		}
		
		[DefaultValue(0)]
		[Browsable(true)]
		public TMergeRange MergeIndex
		{
			get
			{
				return fMergeIndex;
			}

			[param: In]
			set
			{
				SetMergeIndex(value);
			}

		}
		
		[Browsable(true)]
		[DefaultValue(0)]
		public int LastSession
		{
			get
			{
				return fLastSession;
			}

			[param: In]
			set
			{
				SetLastSession(value);
			}
		}
		
		[Browsable(true)]
		[DefaultValue((short)-1)]
		public bool ShowCaption
		{
			get
			{
				return fShowCaption;
			}

			[param: In]
			set
			{
				SetShowCaption(value);
			}

		}
		
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public bool ShowGlyph
		{
			get
			{
				return fShowGlyph;
			}

			[param: In]
			set
			{
				SetShowGlyph(value);
			}

		}
		
		[DefaultValue((short)-1)]
		[Browsable(true)]
		public bool ShowShortCut
		{
			get
			{
				return fShowShortCut;
			}

			[param: In]
			set
			{
				SetShowShortCut(value);
			}

		}

		[DefaultValue((short)0)]
		[Browsable(true)]
		public TShortCut ShortCut
		{
			get
			{
				return fShortCut;
			}

			[param: In]
			set
			{
				SetShortCut(value);
			}

		}

		[DefaultValue(0)]
		[Browsable(true)]
		public int UsageCount
		{
			get
			{
				return fUsageCount;
			}

			[param: In]
			set
			{
				SetUsageCount(value);
			}

		}
		
		static TActionClientItem()
		{
			// Runs Unit's static constructor before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		private static bool HasGlyph([In] TActionClientItem Item, TCustomActionList ActionList)
		{
			// The index must fall within 0 to Count - 1 of the list's Images.
			bool Result = ActionList!= null && ActionList.Images!= null && Item.ImageIndex > -1 && Item.ImageIndex < ActionList.Images.Count;
			
			return Result;
		}

		private static bool IsControlVis(TActionClientItem Item)
		{
			// True only when the item, its control and the control's own Visible flag are all set.
			bool Result = Item.Visible && Item.Control != null && Item.Control.Visible;
			return Result;
		}		
	}
}
