using System; 

namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// This interface defines methods for accessing configuration settings of Together SE.
	/// </summary>
	public interface IConfig
	{
		/// <summary>
		/// Returns the default configuration settings for Together SE.
		/// </summary>
		/// <returns></returns>
		IConfigLevel getDefaultLevel();

		/// <summary>
		/// Returns the configuration settings for specified project.
		/// </summary>
		/// <param name="sProjectName">
		/// sProjectName Name of project.
		/// </param>
		/// <returns></returns>
		IConfigLevel getProjectLevel(System.String sProjectName);

		/// <summary>
		/// Returns the configuration settings for specified diagram.
		/// </summary>
		/// <param name="sDgrFQName">
		/// sDgrFQName Full qualified pathname of diagram.
		/// </param>
		/// <returns></returns>
		IConfigLevel getDiagramLevel(System.String sDgrFQName);

		/// <summary>
		/// Returns the configuration settings for specified executable module.	
		/// </summary>
		/// <param name="sModuleName">
		/// sModuleName Executable module name.
		/// </param>
		/// <returns></returns>
		IConfigLevel getExModuleLevel(System.String sModuleName);

		/// <summary>
		/// Returns option page by its code.
		/// </summary>
		/// <param name="nPageCode"></param>
		/// <returns></returns>
		System.Windows.Forms.Control getOptionPage(System.UInt32 nPageCode);

		/// <summary>
		/// Saves all configuration settings.
		/// </summary>
		void SaveAll();

	}
}
