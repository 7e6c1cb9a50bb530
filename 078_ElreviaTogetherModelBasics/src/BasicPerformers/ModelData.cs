/*
 * Node metadata named "Model", passed to NodeMetaData, with nothing added.
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	public class ModelData : NodeMetaData
	{
		public ModelData() : base("Model")
		{}
	}
}
