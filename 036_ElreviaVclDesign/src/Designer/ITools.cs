/*
 * Reports whether a tool is currently selected.
 */
namespace Elrevia.Vcl.Design.Designer
{
	public interface ITools
	{
		bool ToolSelected();
	}
}
