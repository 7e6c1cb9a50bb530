namespace Elrevia.SCI.Impl
{
	/// <summary>
	/// A language plug-in of the model: SciModelImpl.AddPlugin registers it under Language, and
	/// the model asks it for a project of each platform project in that language.
	/// </summary>
	public interface SciPlugin
	{
		string Language { get; }
		SciLanguageHelper SciLanguageHelper { get; }
		SciProjectExt CreateProject( VFS.PlatformProject platformProject );
		void DestroyProject( SciProject project );
	}
}
