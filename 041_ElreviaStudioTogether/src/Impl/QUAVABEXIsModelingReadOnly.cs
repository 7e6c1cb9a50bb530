/*
 * Reports the modeling read-only state from IntegrationConfig, which is true unless a loaded
 * config file set it otherwise.
 */
namespace Elrevia.Studio.Together.Impl
{
	using Elrevia.Together.OpenAPI3.IDECore;
	using Elrevia.Studio.Together.Config;

	/// <summary>
	/// Implementation for the IIsModelingReadOnly interface.
	/// </summary>
	public class QUAVABEXIsModelingReadOnly: IIsModelingReadOnly
	{
		public bool IsReadOnly
		{
			get
			{
                return Elrevia.Studio.Together.Config.IntegrationConfig.Instance.IsSciReadOnly;
			}
		}
	}
}
