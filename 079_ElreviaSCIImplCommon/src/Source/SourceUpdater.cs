namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Rebuilds a file's elements after its text changed outside the model: the old elements
	/// leave the project, the file is parsed again and its new elements join the project.
	/// </summary>
	public class SourceUpdater
	{
		public void update(SourceFile file)
		{
			FileCleaner.Instance.Clean(file);
			file.Clear();
			file.ReleaseNode();
			using (IFileUpdater updater = file.GetUpdater())
				new Filler().Fill(file, updater.CompilationUnitNode);
			file.CollectNamespacesAndClasses();
		}
	}
}
