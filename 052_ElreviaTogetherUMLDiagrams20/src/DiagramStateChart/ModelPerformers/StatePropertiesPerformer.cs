using System;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers {
    /// <summary>
    /// Custom properties performer for state element.
    /// </summary>
    class StatePropertiesPerformer : PropertiesPerformer {
        /// <summary>
        /// Derived flags come from counting child metaclasses. One "Region20" child makes a state
        /// composite, two or more make it orthogonal, and a "submachine" child makes it a
        /// submachine state. Non-entity elements read as an empty string.
        /// </summary>
        protected override string GetValue(Element element, string propName) {
            Entity figClass = element as Entity;
            if (null == figClass) {
                return "";
            }

            string res = "";
            switch (propName) {
            case "$isCompositeState":
                res = 0 < GetChildrenCountOfType(figClass, "Region20") ? bool.TrueString : bool.FalseString;
                break;
            case "$isOrthogonalState":
                res = 1 < GetChildrenCountOfType(figClass, "Region20") ? bool.TrueString : bool.FalseString;
                break;
            case "$isSimpleState":
                // A state is simple only when it has neither regions nor a submachine link. A
                // state with only a submachine is therefore not simple, even though it has no
                // regions.
                res = (0 == GetChildrenCountOfType(figClass, new string[] { "Region20", "submachine" })) ?
                    bool.TrueString : bool.FalseString;
                break;
            case "$isSubmachineState":
                res = 0 < GetChildrenCountOfType(figClass, "submachine") ? bool.TrueString : bool.FalseString;
                break;
            default:
                res = base.GetValue(element, propName);
                break;
            }

            return res;
        }

        protected override bool CanSetValue(Element element, string propName, string propValue, Element template) {
            bool ret = false;

            switch (propName) {
            // The four derived flags are computed from the children and cannot be set directly.
            // They change only when regions or submachine links are added or removed.
            case "$isCompositeState":
            case "$isOrthogonalState":
            case "$isSimpleState":
            case "$isSubmachineState":
                ret = false;
                break;
            default:
                ret = base.CanSetValue(element, propName, propValue, template);
                break;
            }

            return ret;
        }

        /// <summary>
        /// Non-entity elements return null here. Every other element is delegated to the base
        /// performer unchanged.
        /// </summary>
        protected override Property SetValue(Element element, string propName , string propValue, Element template) {
            Entity figClass = element as Entity;
            if (null == figClass) {
                return null;
            }

            Property prop = null;
            prop = base.SetValue(element, propName, propValue, template);

            return prop;
        }

        /// <summary>
        /// Method, which retrieves the count of children of specified type for a <code>Entity</code> object.
        /// </summary>
        /// <param name="container"><code> Entity object, which children is requested</code>.</param>
        /// <param name="childType">
        /// Type of child, which count is requested (e.g. "Region20").
        /// </param>
        /// <returns>
        /// Count of all children of type <code>type</code>.
        /// </returns>
        private int GetChildrenCountOfType(Entity container, string childType) {
            int count = 0;

            EntityEnumeration enumerator = container.children();
            while (enumerator.hasMoreElements()) {
                if (enumerator.next().getUniqueName().getMetaclass() == childType) {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Method, which retrieves the count of children of specified types for a <code>Entity</code> object.
        /// </summary>
        /// <param name="container"><code> Entity object, which children is requested</code>.</param>
        /// <param name="childTypes"> Types of child, which count is requested (e.g. "Region20").</param>
        /// <returns> Count of all children of type <code>types</code>.</returns>
        private int GetChildrenCountOfType(Entity container, string[] childTypes) {
            // A child counts once for each matching entry in childTypes. A duplicate entry in the
            // array therefore counts the same child twice.
            int count = 0;

            EntityEnumeration enumerator = container.children();
            while (enumerator.hasMoreElements()) {
                string child = enumerator.next().getUniqueName().getMetaclass();
                foreach (string childType in childTypes) {
                    if (child == childType) {
                        count++;
                    }
                }
            }

            return count;
        }
    }
}
