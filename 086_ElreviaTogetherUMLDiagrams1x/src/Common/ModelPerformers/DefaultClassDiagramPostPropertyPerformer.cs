/*
 * After a property is set, clears the property cache of the package that encloses the element, so
 * values cached there are worked out again.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	public class DefaultClassDiagramPostPropertyPerformer:BasicPostPropertyPerformer {

		#region PostCreatePerformer Members
		protected override void PostSetValue(Element element, String propName, String newValue, String oldValue) {
			Entity pack=ModelSearchHelper.FindParentPackage(element as Entity);
			// When the element has no parent package, nothing is cleared.
			if (pack!=null) {
				(pack as PropertyCache).ClearPropertyCache(null,true);
			}
		}

		#endregion
	}
}
