/*
 * Builds the inspector property for a state machine's specification. The factory registers under
 * $property.statechart20.specification with the @specification source and no editor id. For each
 * element, it creates a property bound to that element's entity. The property then constructs its
 * own StateMachineSpecificationEditor on first request.
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.Properties{//class StateMachineSpecificationPropertyFactory

    using System;

    using Elrevia.Together.OpenAPI3.Inspector;
    using Elrevia.Together.OpenAPI3.Inspector.Basics;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Utils;
    using Elrevia.Together.OpenAPI3.Resources;

    internal class StateMachineSpecificationPropertyFactory : PropertyFactory {

        public StateMachineSpecificationPropertyFactory(String displayName, String description, IResProvider resProvider)
            : base("$property.statechart20.specification", "@specification", null, "$property.category.general", displayName, description, resProvider) {
        }

        public override IProperty CreateProperty(Element element) {
            return new StateMachineSpecificationProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
        }

        internal class StateMachineSpecificationProperty : InspectorProperty {
            private IPropertyEditor editor;
        	/// <summary>
        	/// Creates the editor on first access and returns the cached instance after that, once
        	/// per property object. It resolves the entity from ModelElement again instead of
        	/// reusing the lookup done in CreateProperty.
        	/// </summary>
        	public override IPropertyEditor Editor { 
                get {
                    if (this.editor == null) {
                        this.editor = new StateMachineSpecificationEditor(ModelSearchHelper.GetEntity(ModelElement));
                    }
                    return this.editor;
                }//get
            }

            public StateMachineSpecificationProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
                : base(descriptor, element, propertyName) {
            }
        }
    }
}//namespace
