using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;
using System.Collections;

namespace Elrevia.Together.ModelPerformers.Properties {
    /// <summary>
    /// Exposes a property to access the IsSource-status.
    /// In principle, this property could be settable. But there are numerous 
    /// conditions that can influence whether an element is (not) part of the 
    /// source code, so we do not want to allow too dramatic modifications
    /// from outside.
    /// 
    /// Derived from SCIPropertyPerformer.
    /// </summary>
    public class IsSourcePropertyPerformer : SciPropertyPerformer {

        #region constructors
        static IsSourcePropertyPerformer()
        {
            a = new ArrayList();
            a.Add("$isSourceCode");
        }

        #endregion constructors

        #region methods

        /// <summary>
        /// The value is the text "True" when a code element exists, and null otherwise, never
        /// "False". The property name is ignored.
        /// </summary>
        protected override string GetValue(Element element, string propertyName) {
			Elrevia.SCI.SciElement theSci = SciHelperAccess.SciHelper.FindSciElement(element);
            if (theSci != null)
                return bool.TrueString;
            return null;
        }

        /// <summary>
        /// This returns false for every element, so callers see the property as read-only.
        /// </summary>
        protected override bool CanSetValue(Element element, string propertyName, string propertyValue, Element template) {
            // This is not a property that can be set.
            return false;   
        }

        #endregion methods

        #region overrides backbase ModelPerformers

        /// <summary>
        /// The same static list is returned on every call, so callers must not change it.
        /// </summary>
        protected override ICollection PropertyNames(Element element) {
            return a;
        }

        #endregion overrides backbase ModelPerformers

        #region fields

        private static IList a;

        #endregion fields
    }
}
