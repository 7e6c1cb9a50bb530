/*
 * Provides an inspector property that expands into two child properties of the same model element.
 * Each call to GetChildProperties creates fresh PropertyFactory instances for the $file and
 * Namespace values. Both go in the general category and take their display names and descriptions
 * from the caller resource provider. Each factory then turns its value into a property bound to
 * this element.
 */
using System;
using Elrevia.Together.InternalAPI.UI.Dialogs;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Core.Configuration;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

internal class FileNamespaceProperty : InspectorProperty
{
   public FileNamespaceProperty(
        IPropertyDescriptor descriptor,
        Element element,
        String propertyName
        ) : base(descriptor, element, propertyName)
   {
   }

   public override IProperty[] GetChildProperties()
   {
      IResProvider rp = ResManager.CallerResourceProvider();
      // New child properties, and new factories for them, are built on every call; nothing is
      // cached between calls.
      return new IProperty[] 
      {
      	new PropertyFactory("Test1", "$file", null, "$property.category.general", rp.GetString("Property.Class.Test1.DisplayName"), rp.GetString("Property.Class.Test1.Description")).CreateProperty(this.ModelElement),
      	new PropertyFactory("Test2", "Namespace", null, "$property.category.general", rp.GetString("Property.Class.Test2.DisplayName"), rp.GetString("Property.Class.Test2.Description")).CreateProperty(this.ModelElement)
      };

   }
   }
