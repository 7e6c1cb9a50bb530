/*
 * Models button items kept in a collection. TBaseItem holds a caption and walks to its siblings in
 * the owning TCollection. TBaseButtonItem adds an image index, hint, data, click handler and an
 * optional action, whose properties reach the item through TButtonItemActionLink. Assigning an
 * action creates the link on first use, copies the action's properties in through ActionChange,
 * and later action edits arrive through DoActionChange. The stored_ methods report whether a
 * property should be persisted; a value that still mirrors its linked action, or sits at its
 * default, is not stored.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.CategoryButtons
{
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public abstract class TBaseButtonItem : TBaseItem
	{
		/// <summary>
		/// Stays null until the first non-null action is assigned; GetAction reads null through it
		/// as "no action".
		/// </summary>
		internal TButtonItemActionLink FActionLink;

		/// <summary>
		/// -1 means no image; the constructor starts here, and both ActionChange and
		/// IsImageIndexStored treat -1 as the default.
		/// </summary>
		internal int FImageIndex;

		internal object FData;

		internal string FHint;

		internal TNotifyEvent FOnClick;

		/// <summary>
		/// The component passed to the action's FreeNotification in SetAction.
		/// </summary>
		protected internal abstract Component GetNotifyTarget();

		internal void SetAction([In] TBasicAction Value)
		{
			if (Value == null)
			{
				// Clearing the action frees the link and drops the reference, so GetAction returns
				// null afterwards.
				ActionLink.Free();
				ActionLink = null;
			}
			else
			{
				if (ActionLink == null)
				{
					// Built through GetActionLinkClass so a derived item can supply a derived link
					// type; this item is passed as the link's client.
					ActionLink = (Activator.CreateInstance(GetActionLinkClass(), new object[] { this }) as TButtonItemActionLink);
				}
				ActionLink.Action = Value;
				ActionLink.OnChange = DoActionChange;
				// The second argument is bit 0 of the action's component state; when it is set,
				// ActionChange fills only properties still at their defaults instead of
				// overwriting all of them.
				ActionChange(Value, ((int)TComponentHelper.get_ComponentState(Value) & 1) != 0);
				// Registers the notify target for free notification from the action.
				Value.FreeNotification(GetNotifyTarget());
			}
		}

		internal void SetImageIndex([In] [TImageIndex] int Value)
		{
			if (FImageIndex != Value)
			{
				FImageIndex = Value;
				Changed(false);
			}
		}

		internal TBasicAction GetAction()
		{
			TBasicAction result;
			if (ActionLink != null)
			{
				result = ActionLink.Action;
			}
			else
			{
				result = null;
			}
			return result;
		}

		internal void DoActionChange(object Sender)
		{
			// Ignores notifications from any object other than the current action, and reapplies
			// with CheckDefaults false so every property is overwritten.
			if (object.Equals(Sender, Action))
			{
				ActionChange(Sender, false);
			}
		}

		/// <summary>
		/// False while the caption is linked to the action and still equals its caption, so the
		/// caption is left to come from the action; otherwise true.
		/// </summary>
		internal override bool IsCaptionStored()
		{
			int num;
			if (ActionLink != null && ActionLink.IsCaptionLinked())
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			return (byte)num != 0;
		}

		internal bool IsHintStored()
		{
			int num;
			if (ActionLink != null && ActionLink.IsHintLinked())
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			return (byte)num != 0;
		}

		internal bool IsImageIndexStored()
		{
			int num;
			// Not stored at the default -1, nor while the index mirrors the linked action's index.
			if (FImageIndex == -1 || (ActionLink != null && ActionLink.IsImageIndexLinked()))
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			return (byte)num != 0;
		}

		internal bool IsOnClickStored()
		{
			int num;
			if (ActionLink != null && ActionLink.IsOnExecuteLinked())
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			return (byte)num != 0;
		}

		internal override TRect GetBounds()
		{
			// Button items report a rectangle whose four coordinates are all -1 rather than real
			// geometry.
			TRect result = Types.Rect(-1, -1, -1, -1);
			return result;
		}

		/// <summary>
		/// Only TCustomAction senders are copied; any other action leaves the item unchanged. With
		/// CheckDefaults true, an item with Caption "Save" and an empty Hint keeps "Save" but takes
		/// the action's hint.
		/// </summary>
		protected internal virtual void ActionChange(object Sender, bool CheckDefaults)
		{
			if (Sender is TCustomAction)
			{
				TCustomAction tCustomAction = Sender as TCustomAction;
				if (!CheckDefaults || string.IsNullOrEmpty(Caption))
				{
					Caption = tCustomAction.Caption;
				}
				if (!CheckDefaults || string.IsNullOrEmpty(Hint))
				{
					Hint = tCustomAction.Hint;
				}
				if (!CheckDefaults || ImageIndex == -1)
				{
					ImageIndex = tCustomAction.ImageIndex;
				}
				if (!CheckDefaults || OnClick == null)
				{
					OnClick = tCustomAction.OnExecute;
				}
			}
		}

		/// <summary>
		/// Falls back to the inherited display name when the caption is null or empty.
		/// </summary>
		protected internal override string GetDisplayName()
		{
			string text = Caption;
			if (string.IsNullOrEmpty(text))
			{
				text = base.GetDisplayName();
			}
			return text;
		}

		protected internal virtual Type GetActionLinkClass()
		{
			Type result = typeof(TButtonItemActionLink);
			return result;
		}

		protected internal TButtonItemActionLink ActionLink
		{
			get
			{
				TButtonItemActionLink fActionLink = FActionLink;
				return fActionLink;
			}
			set
			{
				FActionLink = value;
			}
		}

		public TBaseButtonItem(TCollection Collection)
			: base(Collection)
		{
			FImageIndex = -1;
		}

		/// <summary>
		/// Guarded by Disposed_, so repeat calls do nothing; the action link is freed before base
		/// teardown.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				if (FActionLink != null)
				{
					FActionLink.Free();
				}
				base.Destroy();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Copies Caption, ImageIndex, Hint and Data through their setters, so caption and index
		/// changes raise Changed; Action and OnClick are not copied. Other sources go to the base
		/// Assign.
		/// </summary>
		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TBaseButtonItem)
			{
				Caption = (Source as TBaseButtonItem).Caption;
				ImageIndex = (Source as TBaseButtonItem).ImageIndex;
				Hint = (Source as TBaseButtonItem).Hint;
				Data = (Source as TBaseButtonItem).Data;
			}
			else
			{
				base.Assign(Source);
			}
		}

		[Browsable(false)]
		public object Data
		{
			get
			{
				object fData = FData;
				return fData;
			}
			set
			{
				FData = value;
			}
		}

		[Browsable(true)]
		public TBasicAction Action
		{
			get
			{
				TBasicAction action = GetAction();
				return action;
			}
			[param: In]
			set
			{
				SetAction(value);
			}
		}

		/// <summary>
		/// Hides the base Caption yet forwards to it, so SetCaption's change check still applies.
		/// </summary>
		public new string Caption
		{
			get
			{
				string caption = base.Caption;
				return caption;
			}
			[param: In]
			set
			{
				base.Caption = value;
			}
		}

		/// <summary>
		/// The base stored_Caption calls the virtual IsCaptionStored, so this class's override
		/// decides the result.
		/// </summary>
		public new bool stored_Caption()
		{
			bool result = base.stored_Caption();
			return result;
		}

		/// <summary>
		/// The setter writes the field directly and raises no Changed notification.
		/// </summary>
		public string Hint
		{
			get
			{
				string fHint = FHint;
				return fHint;
			}
			set
			{
				FHint = value;
			}
		}

		public bool stored_Hint()
		{
			bool result = IsHintStored();
			return result;
		}

		public int ImageIndex
		{
			[return: TImageIndex]
			get
			{
				int fImageIndex = FImageIndex;
				return fImageIndex;
			}
			[param: TImageIndex]
			[param: In]
			set
			{
				SetImageIndex(value);
			}
		}

		public bool stored_ImageIndex()
		{
			bool result = IsImageIndexStored();
			return result;
		}

		/// <summary>
		/// Both accessors are synchronized on the instance.
		/// </summary>
		public TNotifyEvent OnClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			get
			{
				TNotifyEvent fOnClick = FOnClick;
				return fOnClick;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				FOnClick = value;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public bool stored_OnClick()
		{
			bool result = IsOnClickStored();
			return result;
		}

		/// <summary>
		/// Runs the unit class's static constructor first, so unit-level initialization happens
		/// before this type is used.
		/// </summary>
		static TBaseButtonItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}
	}
	/// <summary>
	/// Base collection item with a caption, interface data and index-based sibling lookup; derived
	/// classes supply bounds and scrolling.
	/// </summary>
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public abstract class TBaseItem : TCollectionItem
	{
		internal string FCaption;

		internal object FInterfaceData;

		internal abstract TRect GetBounds();

		public abstract void ScrollIntoView();

		internal void SetCaption([In] string Value)
		{
			// Null and empty compare equal here, so changing null to "" raises no Changed; the
			// value is stored exactly as given.
			if (!string.Equals(FCaption ?? "", Value ?? ""))
			{
				FCaption = Value;
				Changed(false);
			}
		}

		internal virtual bool IsCaptionStored()
		{
			return true;
		}

		/// <summary>
		/// Item 0 of the owning collection, which may be this item itself.
		/// </summary>
		protected internal TBaseItem GetFirstSibling()
		{
			TBaseItem result = (TBaseItem)(object)base.Collection.get_Items(0);
			return result;
		}

		protected internal TBaseItem GetLastSibling()
		{
			TBaseItem result = (TBaseItem)(object)base.Collection.get_Items(base.Collection.Count - 1);
			return result;
		}

		/// <summary>
		/// A distance of 0 is treated as 1. With Index 3 and Count 5, Distance 1 gives item 4,
		/// while Distance 2 reaches 5, which is not below 5, so the result is null.
		/// </summary>
		protected internal TBaseItem GetNextSibling([DefaultParameterValue(1)] int Distance)
		{
			TBaseItem result = null;
			if (Distance == 0)
			{
				Distance = 1;
			}
			if (base.Index + Distance < base.Collection.Count)
			{
				result = (TBaseItem)(object)base.Collection.get_Items(base.Index + Distance);
			}
			return result;
		}

		/// <summary>
		/// With Index 3, Distance 2 gives item 1; Distance 4 would reach -1, so the result is null.
		/// </summary>
		protected internal TBaseItem GetPrevSibling([DefaultParameterValue(1)] int Distance)
		{
			TBaseItem result = null;
			if (Distance == 0)
			{
				Distance = 1;
			}
			if (base.Index - Distance >= 0)
			{
				result = (TBaseItem)(object)base.Collection.get_Items(base.Index - Distance);
			}
			return result;
		}

		[Browsable(false)]
		public TRect Bounds
		{
			get
			{
				TRect @bounds = GetBounds();
				return bounds;
			}
		}

		[Browsable(false)]
		[IInterface]
		public object InterfaceData
		{
			[return: IInterface]
			get
			{
				object fInterfaceData = FInterfaceData;
				return fInterfaceData;
			}
			[param: IInterface]
			set
			{
				FInterfaceData = value;
			}
		}

		public string Caption
		{
			get
			{
				string fCaption = FCaption;
				return fCaption;
			}
			[param: In]
			set
			{
				SetCaption(value);
			}
		}

		public bool stored_Caption()
		{
			bool result = IsCaptionStored();
			return result;
		}

		static TBaseItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}

		public TBaseItem(TCollection Collection)
			: base(Collection)
		{
		}
	}
	/// <summary>
	/// Keeps a button item in step with its action: each property counts as linked only while the
	/// item's value still equals the action's.
	/// </summary>
	[TUnitName("Elrevia.Vcl.CategoryButtons")]
	public class TButtonItemActionLink : TActionLink
	{
		protected internal TBaseButtonItem FClient;

		protected internal override void AssignClient(object AClient)
		{
			FClient = (TBaseButtonItem)AClient;
		}

		/// <summary>
		/// Linked only when the base link allows it and the item's caption equals the action's
		/// caption, with null treated as empty.
		/// </summary>
		protected internal override bool IsCaptionLinked()
		{
			bool result;
			if (!base.IsCaptionLinked() || !string.Equals(FClient.Caption ?? "", ((TCustomAction)base.Action).Caption ?? ""))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		protected internal override bool IsHintLinked()
		{
			bool result;
			if (!base.IsHintLinked() || !string.Equals(FClient.Hint ?? "", ((TCustomAction)base.Action).Hint ?? ""))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		protected internal override bool IsImageIndexLinked()
		{
			bool result;
			if (!base.IsImageIndexLinked() || FClient.ImageIndex != ((TCustomAction)base.Action).ImageIndex)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Linked when the base allows it and either both handlers are null or the item's OnClick
		/// equals the action's OnExecute under DelegatesEqual; a null OnClick facing a non-null
		/// OnExecute is unlinked.
		/// </summary>
		protected internal override bool IsOnExecuteLinked()
		{
			bool result;
			if (!base.IsOnExecuteLinked() || ((FClient.OnClick != null || base.Action.OnExecute != null) && (FClient.OnClick == null || !Elrevia.Vcl.Units.Classes.DelegatesEqual(FClient.OnClick as Delegate, base.Action.OnExecute as Delegate))))
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Pushes the action's new caption only while the item still mirrors the old one, so a
		/// caption edited by hand is kept; the hint, image and click setters below follow the same
		/// rule.
		/// </summary>
		protected internal override void SetCaption([In] string Value)
		{
			if (IsCaptionLinked())
			{
				FClient.Caption = Value;
			}
		}

		protected internal override void SetHint([In] string Value)
		{
			if (IsHintLinked())
			{
				FClient.Hint = Value;
			}
		}

		protected internal override void SetImageIndex(int Value)
		{
			if (IsImageIndexLinked())
			{
				FClient.ImageIndex = Value;
			}
		}

		protected internal override void SetOnExecute(TNotifyEvent Value)
		{
			if (IsOnExecuteLinked())
			{
				FClient.OnClick = Value;
			}
		}

		/// <summary>
		/// Lets a TCustomAction rewrite the hint text through DoHint; the result is true in every
		/// case.
		/// </summary>
		public virtual bool DoShowHint(ref string HintStr)
		{
			bool result = true;
			if (base.Action is TCustomAction)
			{
				(base.Action as TCustomAction).DoHint(ref HintStr);
			}
			return result;
		}

		static TButtonItemActionLink()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.CategoryButtons).TypeHandle);
		}

		public TButtonItemActionLink(object AClient)
			: base(AClient)
		{
		}
	}
}
