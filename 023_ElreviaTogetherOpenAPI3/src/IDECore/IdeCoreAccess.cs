using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.IDECore.Output;
using Elrevia.Together.OpenAPI3.IDECore.Progress;
using Elrevia.Together.OpenAPI3.IDECore.SourceCodeEditor;

namespace Elrevia.Together.OpenAPI3.IDECore
{
	/// <summary>
	/// Provides access to the services of the hosting IDE
	/// </summary>
	public class IdeCoreAccess
	{
		/// <summary>
		/// Returns the IDE project manager
		/// </summary>
		public static IIdeProjectManager ProjectManager
		{
			get
			{
				// Each accessor looks up its service again on every call and returns null when it
				// is not registered.
				return ServiceProvider.ServiceProvider.Instance.GetService( typeof( IIdeProjectManager ) ) as IIdeProjectManager;
			}
		}

		/// <summary>
		/// Returns the IDE output
		/// </summary>
		public static IIdeOutput IdeOutput
		{
			get
			{
				return ServiceProvider.ServiceProvider.Instance.GetService( typeof( IIdeOutput ) ) as IIdeOutput;
			}
		}

		/// <summary>
		/// Returns the IDE progress indicator
		/// </summary>
		public static IIdeProgressIndicator IdeProgressIndicator
		{
			get
			{
				return ServiceProvider.ServiceProvider.Instance.GetService( typeof( IIdeProgressIndicator ) ) as IIdeProgressIndicator;
			}
		}

		/// <summary>
		/// Returns the IDE source code editor
		/// </summary>
		public static IIdeSourceCodeEditor IdeSourceCodeEditor
		{
			get
			{
				return ServiceProvider.ServiceProvider.Instance.GetService( typeof( IIdeSourceCodeEditor ) ) as IIdeSourceCodeEditor;
			}
		}
	}
}
