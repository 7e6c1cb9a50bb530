using System; 
using System.Collections.Specialized;

namespace Elrevia.Together.OpenAPI3.Config
{
	/// <summary>
	/// This interface defines one leve of configuration settings in Together SE.
	/// </summary>
	public interface IConfigLevel
	{
		/// <summary>
		/// Returns a configuration setting with the specified name.
		/// </summary>
		/// <param name="sName">
		/// sName Name of the configuration setting.
		/// </param>
		/// <returns></returns>
		IConfigOption getOption(System.String sName);

		/// <summary>
		/// Saves configuration settings.
		/// </summary>
		void Save();

		/// <summary>
		/// Returns an enumeration of strings that contains all names of configuration settings contained in this configuration level.
		/// </summary>
		/// <returns></returns>
		StringEnumerator getOptionNames();
	}
}
