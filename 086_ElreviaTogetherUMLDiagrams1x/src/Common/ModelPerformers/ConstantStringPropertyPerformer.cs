/*
 * Serves a fixed, read-only string taken from a resource provider by key. The string passes once
 * through formatResourceValue, which subclasses may override, and is then cached in the instance.
 * Every edit is refused, and no properties or property names are listed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.ModelBasics.BasicPerformers;
using System.Collections;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers {
	public class ConstantStringPropertyPerformer:BasicPropertyPerformer {

		public ConstantStringPropertyPerformer(String valKey,IResProvider resProvider) {
			m_valKey=valKey;
			// A null provider makes every read return null.
			m_provider=resProvider;
		}

		private String m_val;
		private String m_valKey;
		private IResProvider m_provider;

		protected override String GetValue(Element element,String propName) {
			// The lookup and formatting happen on the first read only; later reads return the
			// cached string for every element and property name.
			if ((m_provider!=null) && (m_val==null)) {
				m_val=this.formatResourceValue(m_provider.GetString(m_valKey));
			} // if
			return m_val;
		}

		protected override PropertyEnumeration Properties(Element element,String propName) {
			// The value can be read but does not appear as an enumerable property.
			return EmptyEnumeration.getPropertyEnumeration();
		}

		protected override ICollection PropertyNames(Element element) {
			return BasicPropertyPerformer.EMPTY_STRING_COLLECTION;
		}

		protected override Boolean CanSetValue(Element element,String propName,
			String propValue,Element template) {
			// The value is constant, so the set and add overrides below refuse or do nothing.
			return false;
		}

		protected override Property SetValue(Element element,String propName,String propValue,
		  Element template) {
			return null;
		}

		protected override Boolean CanAddProperty(Element element,String propName,String propValue) {
			return false;
		}

		protected override Property AddProperty(Element element,String propName,String propValue) {
			return null;
		}

		/// <summary>
		/// Hook applied once to the raw resource text before it is cached; the base returns it
		/// unchanged.
		/// </summary>
		protected virtual String formatResourceValue(String val) {
			return val;
		}

	}

}
