/*
 * An edit control that owns one TBoundLabel and keeps it beside itself at LabelPosition,
 * LabelSpacing units away. The constructor sets lpAbove and a spacing of 3, then creates the
 * label. SetBounds, SetLabelSpacing and the label's own AdjustBounds all funnel into
 * SetLabelPosition, which places the label using the edit's current bounds. Parent, Visible,
 * Enabled and BiDiMode changes are copied onto the label. Notification drops the reference once
 * the label is removed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.StdCtrls;

namespace Elrevia.Vcl.ExtCtrls
{
	/// <summary>组件TCustomLabeledEdit</summary>
	public class TCustomLabeledEdit : TCustomEdit
	{
		/// <summary>
		/// Becomes null when Notification reports the label's removal; SetLabelPosition checks for
		/// that.
		/// </summary>
		private TBoundLabel FEditLabel;
		private TLabelPosition FLabelPosition;
		private int FLabelSpacing;

		#region Properties

		/// <summary>属性EditLabel</summary>
		[
		Browsable(false)]
		public TBoundLabel EditLabel
		{
			get
			{
				return FEditLabel;
			}
		}

		/// <summary>属性LabelPosition</summary>
		[
		Browsable(false)]
		public TLabelPosition LabelPosition
		{
			get
			{
				return FLabelPosition;
			}
			set
			{
				SetLabelPosition(value);
			}
		}
		internal void SetLabelPosition([In] TLabelPosition u)
		{
			TPoint v = default(TPoint);
			// With no label nothing happens, and the requested position is not even stored in
			// FLabelPosition.
			if (FEditLabel != null)
			{
				FLabelPosition = u;
				switch (u)
				{
					case TLabelPosition.lpAbove:
						// Example: the edit at Left 10, Top 50, with a label Height of 13 and
						// spacing 3, puts the label at (10, 50 - 13 - 3) = (10, 34).
						v = Types.Unit.Point(Left, Top - FEditLabel.Height - FLabelSpacing);
						break;
					case TLabelPosition.lpBelow:
						v = Types.Unit.Point(Left, Top + Height + FLabelSpacing);
						break;
					case TLabelPosition.lpLeft:
						// The label is centred vertically with integer division. With an edit
						// Height of 21 and a label Height of 13, Y = 50 + 8/2 = 54. A label taller
						// than the edit (25) gives (21 - 25)/2 = -2, which lifts it above Top.
						v = Types.Unit.Point(Left - FEditLabel.Width - FLabelSpacing, Top + (Height - FEditLabel.Height)/2);
						break;
					case TLabelPosition.lpRight:
						v = Types.Unit.Point(Left + Width + FLabelSpacing, Top + (Height - FEditLabel.Height)/2);
						break;
				}
				// Only the position changes; the label keeps its current Width and Height.
				FEditLabel.SetBounds(v.X, v.Y, FEditLabel.Width, FEditLabel.Height);
			}
		}

		/// <summary>属性LabelSpacing</summary>
		[
		Browsable(false)]
		public int LabelSpacing
		{
			get
			{
				return FLabelSpacing;
			}
			set
			{
				SetLabelSpacing(value);
			}
		}
		internal void SetLabelSpacing([In] int u)
		{
			// The spacing is stored before re-placing, so the move below uses the new value.
			FLabelSpacing = u;
			SetLabelPosition(FLabelPosition);
		}

		#endregion

		#region Methods

		/// <summary>方法SetParent</summary>
		protected internal override void SetParent(TWinControl AParent)
		{
			base.SetParent(AParent);
			// The label follows the edit to its new parent and is made visible there.
			if (FEditLabel != null)
			{
				FEditLabel.Parent = AParent;
				FEditLabel.Visible = true;
			}
		}

		/// <summary>方法Notification</summary>
		protected internal override void Notification(Component AComponent, TOperation Operation)
		{
			base.Notification(AComponent, Operation);
			// Clearing the field stops later calls from reaching a removed label; the
			// FreeNotification call in SetupInternalLabel arranges for this call to arrive.
			if (object.Equals((object) AComponent, (object) FEditLabel) && 
				Operation == TOperation.opRemove)
				FEditLabel = null;
		}

		/// <summary>方法SetName</summary>
		protected internal override void SetName([In] string Value)
		{
			// This runs before base.SetName, while Name still holds the old name. A blank caption,
			// or one equal to that old name ignoring case, then follows the rename.
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != (TComponentState)0)
				if (FEditLabel.GetTextLen() == 0 || Elrevia.Vcl.Units.SysUtils.CompareText(FEditLabel.Caption, Name) == 0)
					FEditLabel.Caption = Value;
			base.SetName(Value);
			if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) != (TComponentState)0)
				Text = "";
		}

		/// <summary>方法CMVisiblechanged</summary>
		[MessageMethod(45067)]
		public virtual void CMVisiblechanged(ref TMessage Message)
		{
			base.CMVisibleChanged(ref Message);
			FEditLabel.Visible = Visible;
		}

		/// <summary>方法CMEnabledchanged</summary>
		[MessageMethod(45068)]
		public virtual void CMEnabledchanged(ref TMessage Message)
		{
			base.CMEnabledChanged(ref Message);
			FEditLabel.Enabled = Enabled;
		}

		/// <summary>方法CMBidimodechanged</summary>
		[MessageMethod(45116)]
		public virtual void CMBidimodechanged(ref TMessage Message)
		{
			base.CMBiDiModeChanged(ref Message);
			FEditLabel.BiDiMode = BiDiMode;
		}

		/// <summary>方法SetupInternalLabel</summary>
		public void SetupInternalLabel()
		{
			// The guard makes repeated calls create the label only once.
			if (FEditLabel == null)
			{
				FEditLabel = new TBoundLabel(this);
				FEditLabel.FreeNotification(this);
				FEditLabel.FocusControl = this;
			}
		}

		/// <summary>方法SetBounds</summary>
		public override void SetBounds(int ALeft, int ATop, int AWidth, int AHeight)
		{
			base.SetBounds(ALeft, ATop, AWidth, AHeight);
			// Every bounds change of the edit re-places the label so it stays attached.
			SetLabelPosition(FLabelPosition);
		}

		static TCustomLabeledEdit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls.Unit).TypeHandle);
		}
		/// <summary>构造函数TCustomLabeledEdit</summary>
		public TCustomLabeledEdit(Component AOwner)
			: base(AOwner)
		{
			// The defaults are set before the label is created, so any positioning uses lpAbove
			// and 3.
			FLabelPosition = TLabelPosition.lpAbove;
			FLabelSpacing = 3;
			SetupInternalLabel();
		}
		#endregion


		/// <summary>类TCustomLabeledEdit.TCustomLabeledEditFactory</summary>
		[
		CLSCompliant(false),
		ComVisible(false)]
		public class TCustomLabeledEditFactory : TCustomEdit.ks
		{
			public static TCustomLabeledEditFactory Instance;

			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TCustomLabeledEdit(AOwner);
			}

			/// <summary>
			/// Instance is created first, and then TCustomLabeledEdit's class constructor is
			/// forced, which runs ExtCtrls.Unit's.
			/// </summary>
			static TCustomLabeledEditFactory()
			{
				Instance = new TCustomLabeledEdit.TCustomLabeledEditFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TCustomLabeledEdit).TypeHandle);
			}
			public TCustomLabeledEditFactory() : base()
			{
				FInstanceTypeHandle = typeof(TCustomLabeledEdit).TypeHandle;
				FClassParent = TCustomEdit.ks.cpp;
			}
		}
	}
}
