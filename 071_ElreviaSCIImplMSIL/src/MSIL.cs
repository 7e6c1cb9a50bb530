using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// Entry of the MSIL plug-in: registers it with the model, which then asks it for a library
	/// project of each compiled assembly that a project references.
	/// </summary>
	public class MSIL
	{
		public static void Init()
		{
			SciModelImpl.Instance.AddPlugin(new MSILPlugin());
		}
	}

	internal class MSILPlugin : SciPlugin
	{
		public string Language
		{
			get { return SciLanguage.MSIL; }
		}

		public SciLanguageHelper SciLanguageHelper
		{
			get { return new ClsLanguageHelperMSIL(); }
		}

		public SciProjectExt CreateProject(VFS.PlatformProject platformProject)
		{
			return new ClsProjectLibrary(platformProject);
		}

		public void DestroyProject(SciProject project)
		{
		}
	}
}
