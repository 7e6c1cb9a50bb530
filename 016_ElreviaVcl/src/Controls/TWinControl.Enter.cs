using Elrevia.Delphi;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// Focus entering and leaving a windowed control (CM_ENTER, CM_EXIT): written from the controls
	/// that override DoEnter/DoExit (tree view, list view, grids); each tells OnEnter/OnExit.
	/// </summary>
	public partial class TWinControl
	{
		protected internal virtual void DoEnter()
		{
			if (FOnEnter != null) FOnEnter(this);
		}

		protected internal virtual void DoExit()
		{
			if (FOnExit != null) FOnExit(this);
		}

		[MessageMethod(45082)]
		public virtual void CMEnter(ref TWMNoParams Message)
		{
			DoEnter();
		}

		[MessageMethod(45083)]
		public virtual void CMExit(ref TWMNoParams Message)
		{
			DoExit();
		}
	}
}
