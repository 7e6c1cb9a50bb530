/*
 * Creates Delphi modules, reporting Module as the element kind and allowing creation only under a
 * project or namespace.
 */
using Elrevia.Together.ModelPerformers.Create;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.SCI;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Create
{
	internal class DelphiCreateModulePerformer : SciCreateNodePerformer
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DelphiCreateModulePerformer()
		{}

		/// <see cref="BasicCreateNodePerformer.CanCreate(OpenAPI3.Model.Elements.Entity,string,OpenAPI3.Model.Elements.Entity)" />
		override protected bool CanCreate(Entity parent, string childMetaclass, Entity template)
		{
			bool result = false;
        
			// The base must agree first; then PerformerUtils.IsProjectOrNamespace decides, so a
			// class or other parent gets false even when the base accepts it.
			if (base.CanCreate(parent, childMetaclass, template))
			{
				// posibilbe parents: Project, Namespace
                result = PerformerUtils.IsProjectOrNamespace (parent);
			}
        
			return result;
		}
		
		/// <see cref="SciCreateNodePerformer.GetElementKind" />
		override protected SciElementKind GetElementKind()
		{
			return SciElementKind.Module;
		}
	}
}
