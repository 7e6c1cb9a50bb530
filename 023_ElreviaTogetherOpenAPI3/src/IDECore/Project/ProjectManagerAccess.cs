namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
	/// <summary>
	/// Provides access to the IDE project manager
	/// </summary>
	public class ProjectManagerAccess
	{
		/// <summary>
		/// Returns the IDE project manager
		/// </summary>
		public static IIdeProjectManager Instance
		{
			get
			{
				return ServiceProvider.ServiceProvider.Instance.GetService( typeof( IIdeProjectManager ) ) as IIdeProjectManager;
			}
		}
	}
}
