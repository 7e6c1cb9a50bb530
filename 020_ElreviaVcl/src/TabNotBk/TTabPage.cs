/*
 * A page of a tabbed notebook. When read from a stream under a TTabbedNotebook parent, it adds
 * itself to that notebook's FPages list before reading its own state. It fills its parent's client
 * area, accepts child controls, and starts hidden, disabled and outside the tab order.
 */
using System.ComponentModel;

namespace Elrevia.Vcl.TabNotBk
{
	public partial class TTabPage : Elrevia.Vcl.Controls.TWinControl
	{
		/// <summary>
		/// Registration happens before base.ReadState loads the rest of the state. TabStop is
		/// forced off afterwards, so no streamed value keeps it on.
		/// </summary>
		protected override void ReadState(Elrevia.Vcl.Classes.TReader Reader)
		{
			if (Reader.Parent is TTabbedNotebook)
				((TTabbedNotebook)Reader.Parent).FPages.Add(this);
			base.ReadState(Reader);
			base.TabStop = false;
		}
		public TTabPage(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			// Accepts child controls, uses the parent background and fills the parent's client
			// area.
			base.ControlStyle = base.ControlStyle | Elrevia.Vcl.Controls.TControlStyle.csAcceptsControls | Elrevia.Vcl.Controls.TControlStyle.csParentBackground;
			base.Align = Elrevia.Vcl.Controls.TAlign.alClient;
			base.TabStop = false;
			Enabled = false;
			Visible = false;
		}
		public string Caption
		{
			[return: Elrevia.Vcl.Controls.TCaption]
			get => base.Caption;
			[param: System.Runtime.InteropServices.In, Elrevia.Vcl.Controls.TCaption]
			set => base.Caption = value;
		}
		public bool stored_Caption() => base.stored_Caption();
		public int Height
		{
			get => base.Height;
			set => base.Height = value;
		}
		/// <summary>
		/// Height, TabOrder, Visible, Width and Enabled all report false from their stored_
		/// methods, so they are marked as not stored with the page.
		/// </summary>
		public bool stored_Height() => false;
		public Elrevia.Vcl.Controls.TTabOrder TabOrder
		{
			get => base.TabOrder;
			set => base.TabOrder = value;
		}
		public bool stored_TabOrder() => false;
		public bool Visible
		{
			get => base.Visible;
			set => base.Visible = value;
		}
		public bool stored_Visible() => false;
		public int Width
		{
			get => base.Width;
			set => base.Width = value;
		}
		public bool stored_Width() => false;
		public bool Enabled
		{
			get => base.Enabled;
			set => base.Enabled = value;
		}
		public bool stored_Enabled() => false;
		static TTabPage() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
}
