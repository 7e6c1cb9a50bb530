/*
 * Presents one named property of an element as a Property, caching its name and value and
 * forwarding writes to the element.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.Model.Utils.Enums;



namespace Elrevia.Together.OpenAPI3.Model.Utils.Properties {
	public class PropertyAdapter : Property {

		private string mName;

		private string mValue;

		private Element mElement;



		public PropertyAdapter(string sName, string sValue, Element element) {

			mName = sName;

			mValue = sValue;

			mElement = element;

		}



		public virtual string getName() {

			return mName;

		}



		public virtual string getValue() {

			return mValue;

		}



		/// <summary>
		/// Always true, even without an element; canSetValue gives the real answer.
		/// </summary>
		public bool isWritable() {

			return true;

		}



		public virtual bool canSetValue(string newValue) {

			bool bResult = false;

			// Without an element no value can be set.
			if (mElement != null) {

				bResult = mElement.canSetPropertyValue(mName, newValue);

			}

			return bResult;

		}



		public virtual void setValue(string newValue) {

			if (mElement != null) {

				// The cached value is replaced with the one the element reports back, which may
				// differ from newValue. Without an element the call does nothing.
				mValue = mElement.setPropertyValue(mName, newValue).getValue();

			}

		}



		public virtual PropertyMap getSubproperties() {

			return null;

		}



		public virtual Element getElement() {

			return mElement;

		}

	}

}
