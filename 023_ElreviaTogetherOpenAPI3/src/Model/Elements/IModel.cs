/*
 * Declares the Model interface, a container element that keeps lists of initializer and destructor
 * elements. It also computes a delta against another model, can be renamed and accepts an
 * IDesignerConfig.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
	/// <remarks>
	/// mt:project
	/// </remarks>
    public struct ModelKind
    {
        public const string MODEL = "model";
    }

    public partial interface Model : Container, Element
    {
        /// <returns>An IdEnumeration of InitializerIds</returns>
        IIdEnumerator getInitializers();

        /// <returns>An IdEnumeration of DestructorIds</returns>
        IIdEnumerator getDestructors();

        void addInitializer(Element element);

        void removeInitializer(Element element);

        void addDestructor(Element element);

        void removeDestructor(Element element);

        /// <summary>
        /// Results are written into the ElementDelta passed in rather than returned.
        /// </summary>
        void getDelta(Model otherModel, ElementDelta delta);

        void rename(String elementName);
    
        void setTogetherConfig(IDesignerConfig config);
    }
}
