using System.Drawing;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.UI.Choosers
{
	/// <summary>
	/// An element as the chooser's list box shows it: its text and its icon.
	/// </summary>
	public interface IAdvancedListBoxItem
	{
		Element ModelElement { get; }
		string Text { get; }
		Image Image { get; }
	}
}
