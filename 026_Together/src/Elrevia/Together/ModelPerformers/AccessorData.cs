/*
 * Node metadata for Accessor, with no children or links added.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class AccessorData : NodeMetaData
	{
		public AccessorData()  : base("Accessor")
		{
		}
	}
}
