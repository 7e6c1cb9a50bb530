/*
 * Wraps the text from the resource lookup in double angle brackets, so a resource value X is shown
 * as <<X>>.
 */
using System;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	public class AngleBracketConstantStringPropertyPerformer:ConstantStringPropertyPerformer {
		public AngleBracketConstantStringPropertyPerformer(String valKey,IResProvider resProvider):
				base(valKey,resProvider) {
		}

		protected override String formatResourceValue(String val) {
			return "<<"+val+">>";
		}
	}
}
