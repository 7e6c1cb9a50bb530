/*
 * Exposes the action manager's inherited configuration to designers and code without adding
 * behaviour. Each property, accessor pair and event here hides the base member with new and
 * forwards straight to it, so using this type has the same effect as using the base. The
 * attributes mark members browsable and give designer defaults. Event getters, setters and
 * add/remove accessors are marked Synchronized, so for instance members each call locks on the
 * instance and such calls on one manager run one at a time.
 */
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl;
using System.ComponentModel;
using Elrevia.Vcl.ImgList;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ActnMan
{
	public partial class TActionManager : TCustomActionManager
	{
		/// <summary>
		/// TFileName is placed on the property, its getter's return and its setter's parameter, so
		/// the attribute is present at each of these points.
		/// </summary>
		[Browsable(true)]
		[TFileName]
		public new string FileName {
			[return: TFileName]
			get {
				return base.FileName;
			}
			[param: TFileName]
			set {
				base.FileName = value;
			}
		}

		/// <summary>
		/// The get_, set_ and stored_ trio forwards to the base ActionBars property and its stored_
		/// check; stored_ reports whatever the base decides about persisting the value.
		/// </summary>
		public new TActionBars get_ActionBars() => base.ActionBars;

		public new void set_ActionBars([In] TActionBars Value) => base.ActionBars = Value;

		public new bool stored_ActionBars() => base.stored_ActionBars();

		/// <summary>
		/// Same forwarding pattern as ActionBars, applied to LinkedActionLists.
		/// </summary>
		public new TActionListCollection get_LinkedActionLists() => base.LinkedActionLists;

		public new void set_LinkedActionLists([In] TActionListCollection Value) => base.LinkedActionLists = Value;

		public new bool stored_LinkedActionLists() => base.stored_LinkedActionLists();

		[Browsable(true)]
		public new Elrevia.Vcl.ImgList.TCustomImageList Images {
			get {
				return base.Images;
			}
			set {
				base.Images = value;
			}
		}

		/// <summary>
		/// Same forwarding pattern, applied to PrioritySchedule.
		/// </summary>
		public new TStringList get_PrioritySchedule() => base.PrioritySchedule;

		public new void set_PrioritySchedule([In] TStringList Value) => base.PrioritySchedule = Value;

		public new bool stored_PrioritySchedule() => base.stored_PrioritySchedule();

		/// <summary>
		/// asNormal is the designer default; what a state change does is decided by the base setter
		/// alone.
		/// </summary>
		[DefaultValue(TActionListState.asNormal)]
		[Browsable(true)]
		public new TActionListState State {
			get {
				return base.State;
			}
			set {
				base.State = value;
			}
		}

		[Browsable(true)]
		public new TActionBarStyle Style {
			get {
				return base.Style;
			}
			set {
				base.Style = value;
			}
		}

		/// <summary>
		/// Handler getters and setters forward to the base accessors, while the event blocks below
		/// forward += and -= to the base event.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnChange() => base.get_OnChange();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnChange(TNotifyEvent Value) => base.set_OnChange(Value);

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TActionEvent get_OnExecute() => base.get_OnExecute();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnExecute(TActionEvent Value) => base.set_OnExecute(Value);

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetBarItemClassEvent get_OnGetBarItemClass() => base.get_OnGetBarItemClass();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetBarItemClass(TGetBarItemClassEvent Value) => base.set_OnGetBarItemClass(Value);

		/// <summary>
		/// Handlers added or removed here go straight onto the base event, so they are the same
		/// handlers the base raises.
		/// </summary>
		public new event TGetBarItemClassEvent OnGetBarItemClass {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				base.OnGetBarItemClass += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				base.OnGetBarItemClass -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetBarsClassEvent get_OnGetBarsClass() => base.get_OnGetBarsClass();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetBarsClass(TGetBarsClassEvent Value) => base.set_OnGetBarsClass(Value);

		public new event TGetBarsClassEvent OnGetBarsClass {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				base.OnGetBarsClass += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				base.OnGetBarsClass -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetClientsClassEvent get_OnGetClientsClass() => base.get_OnGetClientsClass();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetClientsClass(TGetClientsClassEvent Value) => base.set_OnGetClientsClass(Value);

		public new event TGetClientsClassEvent OnGetClientsClass {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				base.OnGetClientsClass += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				base.OnGetClientsClass -= value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TGetClientItemClassEvent get_OnGetClientItemClass() => base.get_OnGetClientItemClass();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnGetClientItemClass(TGetClientItemClassEvent Value) => base.set_OnGetClientItemClass(Value);

		public new event TGetClientItemClassEvent OnGetClientItemClass {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				base.OnGetClientItemClass += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				base.OnGetClientItemClass -= value;
			}
		}

		/// <summary>
		/// OnUpdate and OnStateChange have only getter and setter pairs here, with no event block.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TActionEvent get_OnUpdate() => base.get_OnUpdate();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnUpdate(TActionEvent Value) => base.set_OnUpdate(Value);

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TNotifyEvent get_OnStateChange() => base.get_OnStateChange();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStateChange(TNotifyEvent Value) => base.set_OnStateChange(Value);

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new TStyleChanged get_OnStyleChanged() => base.get_OnStyleChanged();

		[MethodImpl(MethodImplOptions.Synchronized)]
		public new void set_OnStyleChanged(TStyleChanged Value) => base.set_OnStyleChanged(Value);

		/// <summary>
		/// The lock is taken on add and remove here, as for the other forwarded events.
		/// </summary>
		public new event TStyleChanged OnStyleChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add {
				base.OnStyleChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove {
				base.OnStyleChanged -= value;
			}
		}

		/// <summary>
		/// Forces the ActnMan unit's class constructor to run first, as the other types in this
		/// namespace do.
		/// </summary>
		static TActionManager()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.Unit).TypeHandle);
		}

		/// <summary>
		/// The owner is passed unchanged to the base constructor; no extra state is set up here.
		/// </summary>
		public TActionManager(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
	}
}
