/*
 * Makes inspector properties whose editor is a type given at setup, created by reflection for the
 * edited element. The factory keeps the editor type and each property reads it back through its
 * descriptor, so the descriptor passed to a property must be this factory.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Factories {
  public class CustomEditorPropertyFactory : PropertyFactory {

    private Type editorType = null;

    /// <summary>
    /// With no category given, properties go into "$property.category.general".
    /// </summary>
    public CustomEditorPropertyFactory(string id, string propertyName, string displayName, string description, IResProvider resProvider, Type editorType) :
      this(id, propertyName, "$property.category.general", displayName, description, resProvider, editorType) {
    }

    /// <summary>
    /// A null editor id is passed to the base, since the editor comes from editorType instead.
    /// </summary>
    public CustomEditorPropertyFactory(string id, string propertyName, string category, string displayName, string description,
                                       IResProvider resProvider, Type editorType) : base(id, propertyName, null, category, displayName, description, resProvider) {
      this.editorType = editorType;
    }

    public override IProperty CreateProperty(Element element) {
      return new CustomEditorProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
    }

    private class CustomEditorProperty : InspectorProperty {

      private IPropertyEditor editor = null;
      private CustomEditorPropertyFactory factory = null;

      public CustomEditorProperty(IPropertyDescriptor descriptor, Element element, string propertyName) : base(descriptor, element, propertyName) {
        // The descriptor is cast with "as", so a descriptor of another kind leaves factory null.
        factory = descriptor as CustomEditorPropertyFactory;
      }

      /// <summary>
      /// The editor is built on first access by calling a constructor of editorType that takes the
      /// model element. If that fails, the exception is traced and null is returned, and editor
      /// stays null, so the next access tries again.
      /// </summary>
      public override IPropertyEditor Editor {
        get {
          if(editor == null) {
            try {
              editor = (IPropertyEditor)Activator.CreateInstance(factory.editorType, new object[] { ModelElement });
            } catch(Exception e) {
              DebugMonitor.TraceException(this, e);
            }
          }
          return editor;
        }
      }
    }
  }
}
