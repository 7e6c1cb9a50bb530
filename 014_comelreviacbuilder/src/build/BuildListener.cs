/*
 * Defines a base class for build event callbacks in which every method has an empty body, so a
 * subclass overrides only the events it needs and inherits no-op behavior for the rest.
 */
namespace com.elrevia.cbuilder.build
{
	using java.io;

	public abstract class BuildListener
	{
		public BuildListener()
		{
		}

		public virtual void buildStart(BuildProcess process)
		{
		}

		public virtual void buildFinish(BuildProcess process)
		{
		}

		/// <summary>
		/// The status overloads differ in how the file count is conveyed: this one carries a flag,
		/// the next one an explicit count.
		/// </summary>
		public virtual void buildStatus(BuildProcess process, string message, bool incrementFileCount)
		{
		}

		public virtual void buildStatus(BuildProcess process, string message, int fileCount)
		{
		}

		public virtual void buildMessage(BuildProcess process, string file, string message)
		{
		}

		public virtual void buildMessage(BuildProcess process, string message)
		{
		}

		/// <summary>
		/// The problem overloads differ in detail: this one carries a file with line, column and
		/// help topic, while the shorter one carries only the message and error flag.
		/// </summary>
		public virtual void buildProblem(BuildProcess process, File url, bool error, string message, int line, int column, string helpTopic)
		{
		}

		public virtual void buildProblem(BuildProcess process, string message, bool error)
		{
		}

		public virtual void buildInformation(BuildProcess process, File url, string text, int line, int col, bool stdErr)
		{
		}

		public virtual void buildInformation(BuildProcess process, string[] buildInformation)
		{
		}

		public virtual void targetStarted(BuildProcess process, string targetName)
		{
		}

		public virtual void targetFinished(BuildProcess process, string targetName)
		{
		}

		public virtual void taskStarted(BuildProcess process, object task)
		{
		}

		public virtual void taskFinished(BuildProcess process, object task)
		{
		}

		public virtual void buildOutputEvent(BuildProcess buildProcess)
		{
		}
	}
}
