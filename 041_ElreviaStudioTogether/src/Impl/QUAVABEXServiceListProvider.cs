/*
 * Supplies IntegrationConfig's assembly list, which holds the built-in defaults unless LoadConfig
 * replaced them; the array itself is returned, not a copy.
 */
namespace Elrevia.Studio.Together.Impl
{
	using Elrevia.Together.OpenAPI3.IDECore;
	using Elrevia.Studio.Together.Config;

	/// <summary>
	/// Implementation for the IServiceListProvider interface.
	/// </summary>	
	public class QUAVABEXServiceListProvider: IServiceListProvider
	{
		public QUAVABEXServiceListProvider()
		{
		}

		public string[] Assemblies
		{
			get
			{
				return IntegrationConfig.Instance.Assemblies;
			}
		}
	}
}
