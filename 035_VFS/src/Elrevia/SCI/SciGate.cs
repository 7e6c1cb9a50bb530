using System.Runtime;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Refactoring;
using Elrevia.SCI.Impl;
#if DELPHI_PLUGIN_060
using Elrevia.SCI.Impl.Delphi;
#endif
using Elrevia.SCI.Impl.MSIL;
#if CSHARP_PLUGIN_002
using Elrevia.SCI.Impl.CSharp;
#endif

namespace Elrevia.SCI
{
	/// <summary>
	/// SciGate.<br>
	/// Core class for the Elrevia.SCI package.<br>
	/// Provides access to the SciModel object, contains the entry point method
	/// to initialize the SciModel hierarchy.
	/// </summary>
	public class SciGate : VFS.VFSProjectsListener
	{
		/// <summary>
		/// SciModelImpl.Init has to run first because the language registrations below rely on the
		/// model it bootstraps.
		/// </summary>
		private SciGate()
		{
			// Initializes the SciModel hierarchy via bootstrapping,
			// registers known project types. Custom project types
			// can be added by implementing them on the Elrevia.SCI.Impl level.
			// or providing a separate IVFSImplementor.
			SciModelImpl.Init();

			// Register the C# project type.
#if CSHARP_PLUGIN_002
			Elrevia.SCI.Impl.CSharp.CSharp.Init();
#endif

			// Register the Delphi and MSIL project types.
#if DELPHI_PLUGIN_060
			Elrevia.SCI.Impl.Delphi.Delphi.Init();
#endif
			MSIL.Init();
		}

		// Entry point to instanciate the SciModel.
		/// <summary>
		/// Initializes the SciModel.<br>
		/// Creates the SciModel hierarchy via a process called "bootstrapping".
		/// </summary>
		internal static void Init()
		{
			sg = new SciGate();
		}

		/// <summary>
		/// VFSProjectListener implementation, forwards notification to the SciModelImpl loader.
		/// </summary>
		void VFS.VFSProjectsListener.ProjectAdded(VFS.PlatformProject p) 
		{ 
			// The lookup keeps a project that is added twice from getting a second entry in the
			// model.
			SciProject proj = this.SciModel.FindProject(p);
			if (proj == null)
			{				
				// Add a project to the SciModel instance if not done already.
				proj = SciModel.AddProject(p);
			}
		}

		/// <summary>
		/// VFSProjectListener implementation, forwards notification to the SciModelImpl loader.
		/// </summary>
		void VFS.VFSProjectsListener.ProjectRemoved(VFS.PlatformProject p) 
		{ 
			// Projects the model never held are ignored, so removing them has no effect.
			SciProject proj = this.SciModel.FindProject(p);
			if (proj != null)
			{
				this.SciModel.RemoveProject(p);
			}
		}

		internal static SciGate sg = null;

		private SciModelImpl SciModel { get { return SciModelImpl.Instance; } }
	}
}
