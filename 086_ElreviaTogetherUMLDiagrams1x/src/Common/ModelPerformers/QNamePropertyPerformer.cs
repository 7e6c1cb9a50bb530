using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	/// <summary>
	/// A design element's qualified name, "$qualified_name": its package's qualified name and the
	/// names of its containers (057's DSUtils.UinHelper); read only.
	/// </summary>
	public class QNamePropertyPerformer : PropertyPerformer {
		public QNamePropertyPerformer():base(@"$qualified_name") {
		}

		protected override String GetValue(Element element,String propName) {
			IDSElement dsElement=DMPerformerUtil.FindDSElement(element);
			return dsElement==null ? null : DSUtils.UinHelper.getQualifiedName(dsElement);
		}

		protected override bool CanSetValue(Element element,String propName,String propValue,Element template) {
			return false;
		}
	}
}
