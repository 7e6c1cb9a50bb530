/*
 * Gives the IDE's bin and template directories, read from the OTA service on every access rather
 * than stored here.
 */
namespace Elrevia.Studio.Together.Impl
{
	using Elrevia.Together.OpenAPI3.Config;
	using Elrevia.Studio.ToolsAPI;

	/// <summary>
	/// Implementation for the InstallationPathProvider interface.
	/// </summary>
	public class QUAVABEXInstallationPathProviderImpl : IInstallationPathProvider
	{
		public QUAVABEXInstallationPathProviderImpl()
		{
		}

		public string InstallationPathBin
		{
			get
			{
				IOTAService otaService = ElreviaIDE.OTAService;
				return otaService.BinDirectory;
			}
		}

		public string InstallationPathTemplate
		{
			get
			{
				IOTAService otaService = ElreviaIDE.OTAService;
				return otaService.TemplateDirectory;
			}
		}
	}
}
