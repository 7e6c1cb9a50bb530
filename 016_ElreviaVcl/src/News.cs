/*
 * Defines three actions that work on list controls: one deletes the selected items, one copies the
 * selection to a destination list, and one moves it there. Each class overrides ExecuteTarget for
 * the work itself. Each also decides availability, through UpdateTarget for delete, and through
 * HandlesTarget and UpdateTarget for copy, which the move action inherits. The copy and move
 * actions share the FDestination field, which is set through SetDestination. The Interface regions
 * re-declare inherited members as browsable and forward every get, set, add and remove straight to
 * the base.
 */
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ExtActns")]
	public class TListControlDeleteSelection : TListControlAction
	{
		/// <summary>
		/// Deletes whatever is selected in the list control passed as Target, without consulting
		/// the ListControl property.
		/// </summary>
		public override void ExecuteTarget(object Target)
		{
			(Target as TCustomListControl).DeleteSelected();
		}
		/// <summary>
		/// The action is enabled only while the base IsEnabled check passes and the target has a
		/// current item; ItemIndex of -1 means no item, so an empty list or one with nothing
		/// selected disables it.
		/// </summary>
		public override void UpdateTarget(object Target)
		{
			if ((!IsEnabled(Target)) || ((Target as TCustomListControl).ItemIndex == -1))
			{
				Enabled = false;
			}
			else
			{
				Enabled = true;
			}
		}
		
		#region Interface
		/// <summary>
		/// Each property in this region only reads or writes the matching base member, re-declared
		/// with Browsable(true) so it is shown in property browsers.
		/// </summary>
		[Browsable(true)]
		public String	Caption
		{
			get
			{
				global::System.String result = base.Caption;
				return result;
			}
			[param: In]
			set
			{
				base.Caption = value;
			}
		}
		[Browsable(true), DefaultValue((short)(-1))]
		public new Boolean	Enabled
		{
			get
			{
				global::System.Boolean result = base.Enabled;
				return result;
			}
			set
			{
				base.Enabled = value;
			}
		}
		[Browsable(true), DefaultValue(-0)]
		public new THelpContext	HelpContext
		{
			get
			{
				global::Elrevia.Vcl.THelpContext result = base.HelpContext;
				return result;
			}
			set
			{
				base.HelpContext = value;
			}
		}
		[Browsable(true)]
		public new String	HelpKeyword
		{
			get
			{
				global::System.String result = base.HelpKeyword;
				return result;
			}
			[param: In]
			set
			{
				base.HelpKeyword = value;
			}
		}
		[Browsable(true), DefaultValue((short)0)]
		public new THelpType	HelpType
		{
			get
			{
				global::Elrevia.Vcl.THelpType result = base.HelpType;
				return result;
			}
			set
			{
				base.HelpType = value;
			}
		}
		[Browsable(true)]
		public new String	Hint
		{
			get
			{
				global::System.String result = base.Hint;
				return result;
			}
			[param: In]
			set
			{
				base.Hint = value;
			}
		}
		[Browsable(true), DefaultValue(-1), TImageIndex]
		public new Int32	ImageIndex
		{
			[return: TImageIndex]
			get
			{
				global::System.Int32 result = base.ImageIndex;
				return result;
			}
			[param: TImageIndex]
			set
			{
				base.ImageIndex = value;
			}
		}
		[Browsable(true)]
		public new TCustomListControl	ListControl
		{
			get
			{
				global::Elrevia.Vcl.TCustomListControl result = base.ListControl;
				return result;
			}
			[param: In]
			set
			{
				base.ListControl = value;
			}
		}
		[Browsable(true), DefaultValue((short)0)]
		public new TShortCut	ShortCut
		{
			get
			{
				global::Elrevia.Vcl.TShortCut result = base.ShortCut;
				return result;
			}
			set
			{
				base.ShortCut = value;
			}
		}
		/// <summary>
		/// Explicit accessor pair for SecondaryShortCuts, forwarding to the base property in both
		/// directions.
		/// </summary>
		[SpecialName]
		public new TShortCutList	get_SecondaryShortCuts()
		{
			TShortCutList result = base.SecondaryShortCuts;
			return result;
		}
		[SpecialName]
		public new void	set_SecondaryShortCuts([In]TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}
		/// <summary>
		/// Returns the base class's answer unchanged.
		/// </summary>
		public new Boolean	stored_SecondaryShortCuts()
		{
			global::System.Boolean result = base.stored_SecondaryShortCuts();
			return result;
		}
		[Browsable(true), DefaultValue((short)(-1))]
		public new Boolean	Visible
		{
			get
			{
				global::System.Boolean result = base.Visible;
				return result;
			}
			set
			{
				base.Visible = value;
			}
		}
		/// <summary>
		/// Adding and removing handlers are synchronized on this instance and passed to the base
		/// event.
		/// </summary>
		public new event THintEvent	OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent	get_OnHint()
		{
			THintEvent result = base.get_OnHint();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void	set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent	get_OnUpdate()
		{
			TNotifyEvent result = base.OnUpdate;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void	set_OnUpdate(TNotifyEvent Value)
		{
			base.OnUpdate = Value;
		}
		#endregion
		
		/// <summary>
		/// Forces the class constructor of the ExtActns unit type to run before this action type is
		/// first used.
		/// </summary>
		static TListControlDeleteSelection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
		}
		
		/// <summary>
		/// The owner is handed to the base constructor and no other state is set here.
		/// </summary>
		public TListControlDeleteSelection(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}

	/// <summary>
	/// Copies the selection of a source list into the Destination list; the source is the fixed
	/// ListControl if one is set, else the target the action is applied to.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ExtActns")]
	public class TListControlCopySelection : TListControlAction
	{
		/// <summary>
		/// Changes nothing when the value equals the current destination, so repeated assignment
		/// does not register a second free notification. A non-null new destination is asked to
		/// notify this action when it is freed; a null value just clears the field.
		/// </summary>
		internal void SetDestination([In]TCustomListControl Value)
		{
			if (!object.Equals(Value, FDestination))
			{
				FDestination = Value;
				if (Value != null)
				{
					Value.FreeNotification(this);
				}
			}
		}
		
		public override void ExecuteTarget(object Target)
		{
			// Copying starts from ListControl when one is fixed; otherwise the Target argument
			// is used as the source.
			((ListControl != null) ? ListControl : (Target as TCustomListControl)).CopySelection(FDestination);
		}
		
		/// <summary>
		/// The action handles a target only when the base accepts it and a destination is set. The
		/// selection is then checked on the fixed ListControl if present, otherwise on Target.
		/// Example: ListControl null and Target.ItemIndex = -1 gives false, even with a destination
		/// assigned.
		/// </summary>
		public override Boolean	HandlesTarget(object Target)
		{
			Boolean result;
			TCustomListControl TempTarget;
			result = (base.HandlesTarget(Target) && (FDestination != null));
			if (result)
			{
				if (ListControl == null)
				{
					// Target is cast directly here; this branch is reached only after
					// base.HandlesTarget has returned true.
					TempTarget = ((TCustomListControl)(Target));
					result = (!(TempTarget.ItemIndex == -1));
				}
				else
				{
					result = (!(ListControl.ItemIndex == -1));
				}
			}
			return result;
		}
		
		/// <summary>
		/// Unlike HandlesTarget and ExecuteTarget, this always inspects Target, even when
		/// ListControl is set.
		/// </summary>
		public override void UpdateTarget(object Target)
		{
			TCustomListControl Source;
			Source = (Target as TCustomListControl);
			// Multi-select lists must also report at least one selected item through SelCount. A
			// current ItemIndex alone is not enough there, so a list with ItemIndex 2 but SelCount
			// 0 is disabled.
			if (Target is TCustomMultiSelectListControl)
			{
				if ((!IsEnabled(Target)) || (! (Source.GetCount() > 0)) || (Source.ItemIndex < 0) || (! ((Source as TCustomMultiSelectListControl).SelCount > 0)))
				{
					Enabled = false;
				}
				else
				{
					Enabled = true;
				}
			}
			else
			{
				// For other lists the action needs at least one item and a non-negative ItemIndex.
				if ((!IsEnabled(Target)) || (! (Source.GetCount() > 0)) || (Source.ItemIndex < 0) || (Source.ItemIndex < 0))
				{
					Enabled = false;
				}
				else
				{
					Enabled = true;
				}
			}
		}
		
		#region Interface
		[Browsable(true)]
		public String	Caption
		{
			get
			{
				global::System.String result = base.Caption;
				return result;
			}
			[param: In]
			set
			{
				base.Caption = value;
			}
		}
		/// <summary>
		/// Reads the field directly, but writes go through SetDestination so the equality check and
		/// free notification registration happen.
		/// </summary>
		[Browsable(true)]
		public TCustomListControl	Destination
		{
			get
			{
				global::Elrevia.Vcl.TCustomListControl result = FDestination;
				return result;
			}
			[param: In]
			set
			{
				SetDestination(value);
			}
		}
		[Browsable(true), DefaultValue((short)(-1))]
		public new Boolean	Enabled
		{
			get
			{
				global::System.Boolean result = base.Enabled;
				return result;
			}
			set
			{
				base.Enabled = value;
			}
		}
		[Browsable(true), DefaultValue(-0)]
		public new THelpContext	HelpContext
		{
			get
			{
				global::Elrevia.Vcl.THelpContext result = base.HelpContext;
				return result;
			}
			set
			{
				base.HelpContext = value;
			}
		}
		[Browsable(true)]
		public new String	HelpKeyword
		{
			get
			{
				global::System.String result = base.HelpKeyword;
				return result;
			}
			[param: In]
			set
			{
				base.HelpKeyword = value;
			}
		}
		[Browsable(true), DefaultValue((short)0)]
		public new THelpType	HelpType
		{
			get
			{
				global::Elrevia.Vcl.THelpType result = base.HelpType;
				return result;
			}
			set
			{
				base.HelpType = value;
			}
		}
		[Browsable(true)]
		public new String	Hint
		{
			get
			{
				global::System.String result = base.Hint;
				return result;
			}
			[param: In]
			set
			{
				base.Hint = value;
			}
		}
		[Browsable(true), DefaultValue(-1), TImageIndex]
		public new Int32	ImageIndex
		{
			[return: TImageIndex]
			get
			{
				global::System.Int32 result = base.ImageIndex;
				return result;
			}
			[param: TImageIndex]
			set
			{
				base.ImageIndex = value;
			}
		}
		/// <summary>
		/// Used by ExecuteTarget and HandlesTarget as the fixed source; when null, the Target
		/// argument stands in.
		/// </summary>
		[Browsable(true)]
		public new TCustomListControl	ListControl
		{
			get
			{
				global::Elrevia.Vcl.TCustomListControl result = base.ListControl;
				return result;
			}
			[param: In]
			set
			{
				base.ListControl = value;
			}
		}
		[Browsable(true), DefaultValue((short)0)]
		public new TShortCut	ShortCut
		{
			get
			{
				global::Elrevia.Vcl.TShortCut result = base.ShortCut;
				return result;
			}
			set
			{
				base.ShortCut = value;
			}
		}
		[SpecialName]
		public new TShortCutList	get_SecondaryShortCuts()
		{
			TShortCutList result = base.SecondaryShortCuts;
			return result;
		}
		[SpecialName]
		public new void	set_SecondaryShortCuts([In]TShortCutList Value)
		{
			base.SecondaryShortCuts = Value;
		}
		public new Boolean	stored_SecondaryShortCuts()
		{
			global::System.Boolean result = base.stored_SecondaryShortCuts();
			return result;
		}
		[Browsable(true), DefaultValue((short)(-1))]
		public new Boolean	Visible
		{
			get
			{
				global::System.Boolean result = base.Visible;
				return result;
			}
			set
			{
				base.Visible = value;
			}
		}
		public new event THintEvent	OnHint
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				base.OnHint += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				base.OnHint -= value;
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new THintEvent	get_OnHint()
		{
			THintEvent result = base.get_OnHint();
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void	set_OnHint(THintEvent Value)
		{
			base.set_OnHint(Value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent	get_OnUpdate()
		{
			TNotifyEvent result = base.OnUpdate;
			return result;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void	set_OnUpdate(TNotifyEvent Value)
		{
			base.OnUpdate = Value;
		}
		#endregion
		
		/// <summary>
		/// Same unit initialization as the other action classes, run before this type is first
		/// used.
		/// </summary>
		static TListControlCopySelection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
		}
		
		/// <summary>
		/// Owner goes to the base constructor and Destination starts unassigned.
		/// </summary>
		public TListControlCopySelection(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}

	/// <summary>
	/// Moves rather than copies the selection; availability comes unchanged from the copy action's
	/// HandlesTarget and UpdateTarget.
	/// </summary>
	[TUnitName("Elrevia.Vcl.ExtActns")]
	public class TListControlMoveSelection : TListControlCopySelection
	{
		/// <summary>
		/// Unlike the copy action, the source is always Target and the ListControl property is not
		/// consulted here.
		/// </summary>
		public override void ExecuteTarget(object Target)
		{
			(Target as TCustomListControl).MoveSelection(FDestination);
		}
		
		/// <summary>
		/// Runs the ExtActns unit's class constructor before this type is first used, as its base
		/// class does.
		/// </summary>
		static TListControlMoveSelection()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtActns).TypeHandle);
		}
		
		/// <summary>
		/// Only passes the owner on; all state comes from the copy action.
		/// </summary>
		public TListControlMoveSelection(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}

} // end of namespace Elrevia.Vcl
