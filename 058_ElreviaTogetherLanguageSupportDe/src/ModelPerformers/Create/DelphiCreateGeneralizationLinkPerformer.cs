/*
 * Narrows the class generalization-link creation check: whatever the base allows is refused when
 * the parent's metatype is mt:Struct.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelPerformers.Create;

using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Create
{
	public class DelphiCreateGeneralizationLinkPerformer : ClassCreateGeneralizationLinkPerformer
	{
		/// <summary>
		/// Constructor
		/// </summary>
 		public DelphiCreateGeneralizationLinkPerformer(){}
		
		/// <see cref="BasicCreateNodePerformer.CanCreate(Entity)"/>
		override protected bool CanCreate(Entity parent)
		{
			// The base check runs first; this override can only turn a true into false, never
			// allow more.
			bool result = base.CanCreate (parent);
			if (result)
			{
				MetaInfo metaInfo = parent.getMetaInfo ();
				if (metaInfo.TheMetaType == "mt:Struct")
				{
					// we have no generalization link for Struct
					result = false;
				}
			}
				
			return result;
		}
	}
}
