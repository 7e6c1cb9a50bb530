/*
 * Exposes "@clientNavigability" on entities and treats the plain navigable state as the default
 * that is never stored. On reads, any other value reads as "$clientNavigable"; on writes, that
 * value clears the stored property.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	public class ClientNavigablePropertyPerformer : PropertyPerformer {
		public ClientNavigablePropertyPerformer():base(@"@clientNavigability") {
		}
		#region PropertyPerformer Members

		protected override String GetValue(Element element,String propName) {
			Entity entity=element as Entity;
			// Elements that are not entities have no navigability.
			if (entity==null) {
				return null;
			}
			String result=null;
			result=base.GetValue(element,propName);
			// Any value other than the two explicit states, including null when nothing is stored,
			// is reported as "$clientNavigable".
			if ((result!=@"$clientNavigableExplicitly") && (result!=@"$clientNotNavigable")) {
				result=@"$clientNavigable";
			}
			return result;
		}

		protected override Property SetValue(Element element,String propName,String propValue,Element template) {
			Property result=null;
			// Writing the default stores null rather than the literal, which keeps the read-side
			// fallback above consistent.
			if (@"$clientNavigable"==propValue) {
				result=base.SetValue(element,propName,null,template);
			} else {
				result=base.SetValue(element,propName,propValue,template);
			}
			return result;
		} // SetValue

		#endregion
	}
}
