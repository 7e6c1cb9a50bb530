/*
 * Looks up named strings from the assembly's embedded ResourceStrings resource set through a
 * string indexer.
 */
using System.Resources;
namespace Elrevia.Caliber.Tracing
{
	public class IntegrationResources
	{
		private System.Resources.ResourceManager resources = null;

		public IntegrationResources()
		{
			resources = new ResourceManager ("Elrevia.Caliber.Tracing.ResourceStrings", 
				this.GetType().Assembly);
		}

		public string this[string name]
		{
			get
			{
				// An unknown name yields null rather than an exception.
				return resources.GetString (name);
			}
		}
	}
}
