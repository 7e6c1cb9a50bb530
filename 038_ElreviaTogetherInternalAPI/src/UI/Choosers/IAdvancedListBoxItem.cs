using System.Drawing;

namespace Elrevia.Together.InternalAPI.UI.Choosers
{
	/// <summary>
	/// An element as the chooser's list box shows it: its text and its icon.
	/// </summary>
	public interface IAdvancedListBoxItem
	{
		string Text { get; }
		Image Image { get; }
	}
}
