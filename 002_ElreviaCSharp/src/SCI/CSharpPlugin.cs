using Elrevia.CSharp;
using Elrevia.CSharp.SCI;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.SCI.Impl.CSharp
{
	/// <summary>
	/// Entry of the C# plug-in of the model core (SciGate calls it): registers the plug-in, which
	/// the model then asks for a project of each C# platform project.
	/// </summary>
	public class CSharp
	{
		public static void Init()
		{
			SciModelImpl.Instance.AddPlugin(new CSharpPlugin());
		}
	}

	/// <summary>
	/// A C# platform project's model is the C# language service's own: the IDE project's
	/// language project (CSharpProject, which parses and resolves its files) and the project of
	/// the C# source model over it (SourceProject).
	/// </summary>
	internal class CSharpPlugin : SciPlugin
	{
		public string Language
		{
			get { return SciLanguage.CSharp; }
		}

		public SciLanguageHelper SciLanguageHelper
		{
			get { return SourceProject.LanguageHelper; }
		}

		/// <summary>
		/// Finds the IDE project the platform project stands for; a project whose module handler
		/// gave it no language project gets one, as CSharpLanguage gives a C# project.
		/// </summary>
		public SciProjectExt CreateProject(VFS.PlatformProject platformProject)
		{
			IOTAProjectGroup group = ElreviaIDE.ModuleServices.MainProjectGroup;
			for (int i = 0; group != null && i < group.ProjectCount; i++)
			{
				IOTAProject project = group[i];
				if (string.Compare(project.FileName, platformProject.FullName, true) != 0)
					continue;
				IOTAServiceProvider services = (IOTAServiceProvider)project;
				Elrevia.Studio.Languages.IProject language = services.GetService(typeof(Elrevia.Studio.Languages.IProject)) as Elrevia.Studio.Languages.IProject;
				if (language == null)
				{
					language = new CSharpProject(project);
					services.AddService(typeof(Elrevia.Studio.Languages.IProject), language);
				}
				SourceProject sci = (SourceProject)language.GetSciProject();
				if (sci != null)
					sci.PlatformProject = platformProject;
				return sci;
			}
			return null;
		}

		public void DestroyProject(SciProject project)
		{
		}
	}
}
