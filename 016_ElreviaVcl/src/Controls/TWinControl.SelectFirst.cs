using System.Collections.Generic;

namespace Elrevia.Vcl.Controls
{
	public partial class TWinControl
	{
		/// <summary>
		/// Gives the form's focus to this control's first child in tab order that can take it: the
		/// first tab stop, else the first focusable one (a group box's accelerator key does so).
		/// </summary>
		public void SelectFirst()
		{
			Elrevia.Vcl.Forms.TCustomForm Form = Elrevia.Vcl.Forms.Unit.GetParentForm(this, true);
			if (Form == null) return;
			List<TWinControl> Order = new List<TWinControl>();
			AddTabOrder(Order);
			TWinControl Control = Order.Find(C => C.TabStop && C.CanFocus());
			if (Control == null) Control = Order.Find(C => C.CanFocus());
			if (Control != null) Form.SetFocusedControl(Control);
		}

		/// <summary>The windowed children, each followed by its own, by tab order (then place).</summary>
		internal void AddTabOrder(List<TWinControl> Order)
		{
			List<TWinControl> Children = new List<TWinControl>();
			foreach (TControl C in FControls)
				if (C is TWinControl) Children.Add((TWinControl)C);
			List<TWinControl> Sorted = new List<TWinControl>(Children);
			Sorted.Sort((A, B) => ((int)A.TabOrder).CompareTo((int)B.TabOrder) != 0 ? ((int)A.TabOrder).CompareTo((int)B.TabOrder) : Children.IndexOf(A).CompareTo(Children.IndexOf(B)));
			foreach (TWinControl C in Sorted)
			{
				Order.Add(C);
				C.AddTabOrder(Order);
			}
		}
	}
}
