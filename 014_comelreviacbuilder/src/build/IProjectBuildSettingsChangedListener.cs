namespace com.elrevia.cbuilder.build
{
	/// <summary>
	/// A listener for a project's build settings; RebuildListener passes each change to it as the
	/// platform, configuration or toolset listener it also is.
	/// </summary>
	public interface IProjectBuildSettingsChangedListener
	{
	}
}
