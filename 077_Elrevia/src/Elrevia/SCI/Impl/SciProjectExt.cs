namespace Elrevia.SCI.Impl
{
	/// <summary>
	/// What SciModelImpl needs of a project that a plug-in made: its platform project, its
	/// pending change, re-parsing of changed sources and clean-up when it leaves the model.
	/// </summary>
	public interface SciProjectExt : SciProject
	{
		VFS.PlatformProject PlatformProject { get; }
		/// <summary>
		/// Hands over the change gathered since the last call (or null) and starts a new one.
		/// </summary>
		SciProjectChange RealeseProjectChange();
		void SynchronizeSource();
		void OnDelete();
	}
}
