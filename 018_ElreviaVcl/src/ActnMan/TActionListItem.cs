/*
 * Links one action list into an action manager's collection of lists and gives it a caption.
 * Assigning ActionList rejects the manager itself and registers the manager for free notification
 * on the new list. An unset Caption falls back to the list's name, or to a "no name" resource
 * string.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System;

namespace Elrevia.Vcl.ActnMan
{
	public partial class TActionListItem : TCollectionItem
	{
		internal TCustomActionList FActionList;
		internal string FCaption;

		internal void SetActionList([In] TCustomActionList b)
		{
			// Owner() must resolve to a TActionListCollection here, since its ActionManager is
			// read. Passing the owning manager throws before any field changes.
			if (object.Equals(b, this.Owner().ActionManager))
			{
				throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SCircularReferencesNotAllowed"));
			}
			if (!object.Equals(FActionList, b))
			{
				this.FActionList = b;
				if (FActionList != null)
				{
					TComponentHelper.FreeNotification(FActionList, this.Owner().ActionManager);
				}
			}
		}

		internal string GetCaption()
		{
			string b = this.FCaption;
			// Null and empty both count as unset: with FCaption "" and a list named "MainList",
			// the result is "MainList".
			if ((b?.Length ?? 0) == 0)
			{
				if (FActionList != null)
				{
					b = TComponentHelper.get_Name(this.FActionList);
				}
				else
				{
					b = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SNoName");
				}
			}
			return b;
		}

		protected override string GetDisplayName()
		{
			if (this.FActionList != null)
			{
				return Caption;
			}
			else
			{
				return base.GetDisplayName();
			}
		}

		protected internal TActionListCollection Owner() => Collection as TActionListCollection;

		public override void Assign(MarshalByRefObject Source)
		{
			if (Source is TActionListItem)
			{
				if (this.Collection != null)
				{
					Collection.BeginUpdate();
				}
				try
				{
					// If this throws the circular-reference error, Caption stays as it was and the
					// finally block still ends the update.
					ActionList = (Source as TActionListItem).ActionList;
					// This reads through the getter, so a source without its own caption passes
					// its fallback text, which this item then stores as its caption.
					Caption = (Source as TActionListItem).Caption;
				}
				finally
				{
					if (this.Collection != null)
					{
						Collection.EndUpdate();
					}
				}
			}
			else
			{
				base.Assign(Source);
			}
		}

		[Browsable(true)]
		public TCustomActionList ActionList {
			get {
				return FActionList;
			}
			set {
				SetActionList(value);
			}
		}

		[Browsable(true)]
		public string Caption {
			get {
				return GetCaption();
			}
			set {
				FCaption = value;
			}
		}

		static TActionListItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.Unit).TypeHandle);
		}

		public TActionListItem(TCollection Collection) : base(Collection)
		{
		}
	}
}
