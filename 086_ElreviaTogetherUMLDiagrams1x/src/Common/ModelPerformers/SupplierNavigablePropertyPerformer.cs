/*
 * Maps the supplier end's stored navigability to one of three shown values: GetValue turns a
 * missing or unknown stored value into "$supplierNavigable", and SetValue passes null instead of
 * that value, so the two stay in step.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	/// <summary>
	/// The supplier end's navigability, as ClientNavigablePropertyPerformer keeps the client's:
	/// three values, plain navigable the default and never stored.
	/// </summary>
	public class SupplierNavigablePropertyPerformer : PropertyPerformer {
		public SupplierNavigablePropertyPerformer():base(@"@supplierNavigability") {
		}

		protected override String GetValue(Element element,String propName) {
			// Elements that are not entities read as null.
			if (!(element is Entity)) {
				return null;
			}
			String result=base.GetValue(element,propName);
			// A null stored value, for example, reads as "$supplierNavigable".
			if ((result!=@"$supplierNavigableExplicitly") && (result!=@"$supplierNotNavigable")) {
				result=@"$supplierNavigable";
			}
			return result;
		}

		protected override Property SetValue(Element element,String propName,String propValue,Element template) {
			return base.SetValue(element,propName,@"$supplierNavigable"==propValue ? null : propValue,template);
		}
	}
}
