using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
	public partial class TControl
	{
		/// <summary>
		/// Renames the control; a control that shows its name as its caption (csSetCaption, not
		/// loading) takes the new name as its text too.
		/// </summary>
		protected internal virtual void SetName(string Value)
		{
			bool ChangeText = (ControlStyle & TControlStyle.csSetCaption) != 0
				&& (TComponentHelper.get_ComponentState(this) & TComponentState.csLoading) == 0
				&& Name == Text;
			TComponentHelper.SetName(this, Value);
			if (ChangeText) Text = Value;
		}
	}
}
