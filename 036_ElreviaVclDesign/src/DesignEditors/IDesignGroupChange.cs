/*
 * Declares freeing an editor group by integer id, plus group-change and top-level-component
 * callbacks.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
	public delegate void TGroupChangeProc(int AGroup);

	public delegate System.ComponentModel.Component TGetTopLevelComponentFunc(global::System.ComponentModel.Component Ignoring);

	public interface IDesignGroupChange
	{
		void FreeEditorGroup(int Group);
	}
}
