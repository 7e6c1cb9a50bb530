using System.ComponentModel;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Dialogs
{
	/// <summary>
	/// The window a common dialog is given as its owner (the unit's default parent): a hidden
	/// popup owned by the real parent window (FParentWnd), standing for the dialog (FCommonDialog)
	/// while it runs.
	/// Written from the dialogs' calls.
	/// </summary>
	public class TRedirectorWindow : TWinControl
	{
		internal TCommonDialog FCommonDialog;
		internal int FParentWnd;

		public TRedirectorWindow(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>Leaves its owner's components (null: none).</summary>
		public Component Owner
		{
			set
			{
				Component Current = Elrevia.Vcl.Classes.TComponentHelper.get_Owner(this);
				if (Current != null && value != Current)
					Elrevia.Vcl.Classes.TComponentHelper.RemoveComponent(Current, this);
			}
		}

		/// <summary>A popup window owned by the real parent window, placed at the screen's origin.</summary>
		protected internal override void CreateParams(ref TCreateParams Params)
		{
			base.CreateParams(ref Params);
			Params.Style = 0x80000000u;
			Params.WndParent = (uint)FParentWnd;
		}
	}
}
