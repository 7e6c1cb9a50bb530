/*
 * Represents one action bar in a collection of bars and pushes its own settings onto the bar
 * control tied to it. Setters store the value in a field, then forward it only when a bar is
 * attached: AutoSize calls AutoSizingChanged, GlyphLayout is copied to each child item's control,
 * and Color and Visible are mirrored onto the bar. Refresh asks the bar to realign unless the bar
 * is still loading.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl;


namespace Elrevia.Vcl.ActnMan
{
	public partial class TActionBarItem : TActionClient
	{
		/// <summary>
		/// ColorChanged compares against this value; an item holding it makes the bar take its
		/// parent's color instead of getting an explicit one.
		/// </summary>
		private const TColor ColorDefault = (TColor) 536870912;

		internal bool FAutoSize;
		internal TButtonLayout FGlyphLayout;
			
		internal TActionBars GetActionBars() => (object) Collection as TActionBars;

		internal void SetAutoSize([In] bool i)
		{
			// Equal values return early, so setting the same value never re-notifies the bar.
			if (this.FAutoSize != i)
			{
				this.FAutoSize = i;
				if (this.fActionBar != null)
				{
					this.fActionBar.AutoSizingChanged();
				}
			}
		}

		internal void SetGlyphLayout([In] TButtonLayout i)
		{
			if (this.FGlyphLayout != i)
			{
				this.FGlyphLayout = i;
				int j;
				if (this.ActionBar != null)
				{
					((TWinControl) this.ActionBar).DisableAlign();
					// Alignment is suspended while the child controls are updated, so the bar is
					// not laid out once per child; the finally block re-enables it and resizes
					// even if an update throws.
					try
					{
						j = 0;
						int k = this.Items.Count - 1;
						// With an empty Items list k is -1 and the loop is skipped; with 3 items j
						// takes 0, 1 and 2 and stops at 3.
						if (k >= j)
						{
							int l = k + 1;
							do
							{
								if (this.Items[j].Control != null)
								{
									this.Items[j].Control.GlyphLayout = i;
								}
								j += 1;
							}
							while (j != l);
						}
					}
					finally
					{
						((TWinControl) this.ActionBar).EnableAlign();
						this.ActionBar.DoResize();
					}
				}
				else
				{
					j = 0;
					int m = this.Items.Count - 1;
					if (m >= j)
					{
						int n = m + 1;
						do
						{
							if (this.Items[j].Control != null)
							{
								this.Items[j].Control.GlyphLayout = i;
							}
							j += 1;
						}
						while (j != n);
					}
				}
			}
		}

		protected internal override void ColorChanged()
		{
			if (fActionBar != null)
			{
				if (Color == ColorDefault)
					this.fActionBar.ParentColor = true;
				else
					this.fActionBar.Color = this.Color;
			}
		}

		protected override string GetDisplayName()
		{
			if (this.ActionBar != null)
			{
				return "ActionBar ->" + ((TControl) ActionBar).Name;
			}
			else
			{
				return base.GetDisplayName();
			}
		}

		protected internal new TActionBars ActionBars {
			get {
				return GetActionBars();
			}
		}

		protected internal override void SetVisible([In] bool Value)
		{
			base.SetVisible(Value);
			if (fActionBar != null)
			{
				fActionBar.Visible = Visible;
			}
		}

		[Browsable(true)]
		public new TCustomActionBar ActionBar {
			get {
				return base.ActionBar;
			}
			set {
				base.ActionBar = value;
			}
		}

		[DefaultValue(-1)]
		[Browsable(true)]
		public bool AutoSize {
			get {
				return FAutoSize;
			}
			set {
				SetAutoSize(value);
			}
		}

		[DefaultValue(TButtonLayout.blGlyphLeft)]
		[Browsable(true)]
		public TButtonLayout GlyphLayout {
			get {
				return FGlyphLayout;
			}
			set {
				SetGlyphLayout(value);
			}
		}

		public TActionBarItem(TCollection Collection) : base(Collection)
		{
			this.FAutoSize = true;
		}

		public override void Refresh()
		{
			// Skipped while the bar's component state has csLoading, so no alignment is requested
			// during streaming.
			if (ActionBar != null && !Elrevia.Vcl.Classes.TComponentHelper.get_ComponentState(ActionBar).HasFlag(TComponentState.csLoading))
			{
				ActionBar.DoRequestAlign();
			}
		}

		/// <summary>
		/// Forces the ActnMan unit's class constructor to run before this type is first used.
		/// </summary>
		static TActionBarItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnMan.Unit).TypeHandle);
		}
	}
}
