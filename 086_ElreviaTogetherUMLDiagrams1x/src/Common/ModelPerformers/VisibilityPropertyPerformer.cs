using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	/// <summary>
	/// A visibility kept on the design element under the given name: one of the values of the
	/// visibility editor, or none. Written from its callers (the common module's association end
	/// visibilities, 052's).
	/// </summary>
	public class BaseVisibilityPropertyPerformer : PropertyPerformer {
		public BaseVisibilityPropertyPerformer(String propName):base(propName) {
		}

		protected override bool CanSetValue(Element element,String propName,String propValue,Element template) {
			return (propValue==null || propValue=="public" || propValue=="protected" || propValue=="package" || propValue=="private")
				&& base.CanSetValue(element,propName,propValue,template);
		}
	}

	/// <summary>A design element's own visibility, "@visibility".</summary>
	public class VisibilityPropertyPerformer : BaseVisibilityPropertyPerformer {
		public VisibilityPropertyPerformer():base(@"@visibility") {
		}
	}
}
