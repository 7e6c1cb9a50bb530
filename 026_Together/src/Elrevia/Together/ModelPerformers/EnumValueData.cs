/*
 * Node metadata for EnumValue, with no children or links added.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers
{
	public class EnumValueData : NodeMetaData
	{
		public EnumValueData()  : base("EnumValue")
		{
		}
	}
}
