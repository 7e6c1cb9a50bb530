using System.Windows.Forms;

namespace Elrevia.Together.InternalAPI.ModelView
{
	/// <summary>
	/// The model view tool window's service; the host shows its control.
	/// </summary>
	public interface IModelViewService
	{
		Control GetControl();
	}
}
