/*
 * Holds a project node and offers build entry points; the single-target overload wraps its target
 * in a one-element array and hands it to the array overload.
 */
namespace com.elrevia.cbuilder.build
{
	using Elrevia.Studio.ToolsAPI;

	public class BuildProcess
	{
		private com.elrevia.cbuilder.node.IProjectNode project;

		public BuildProcess(com.elrevia.cbuilder.node.IProjectNode project)
		{
			this.project = project;
		}

		public virtual void build(bool background, string target)
		{
			string[] array = new string[1];
			array[0] = target;
			this.build(background, array);
		}

		public virtual void build(bool background, string[] targets)
		{
			DebugTraces.assert(false, "BuildProcess.build() not implemented");
		}
	}
}
