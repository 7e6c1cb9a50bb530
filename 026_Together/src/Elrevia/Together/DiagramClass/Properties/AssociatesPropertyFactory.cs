/*
 * Backs the Associates inspector property and keeps an association link in the model in step with
 * the value the user types. CreateProperty resolves the element to its entity and wraps it in
 * AssociatesProperty. That property builds its editor once, on first request. SetValue first reads
 * the value already stored in the code element's doc comment, then stores the new value through
 * the base class. It then either updates the directed flag of the element's existing association
 * link or, when there is no such link, creates a directed AssociationLink to the class the new
 * value names.
 */
using System;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.DiagramClass.Properties
{
	/// <summary>
	/// $ASSOCIATES property fables.
	/// </summary>
	public class AssociatesPropertyFactory : PropertyFactory
	{
    private static readonly string displayName = "Property.Attribute.Associates.DisplayName";
    private static readonly string description = "Property.Attribute.Associates.Description";

    /// <summary>
    /// Constructor.
    /// </summary>
    public AssociatesPropertyFactory() : base("$property.associates", "@Associates", null,
      "$property.category.general",displayName, description, ResourcesAccess.ResManager.CallerResourceProvider())
    {
    }

    /// <summary>
    /// Gets the property with the specified description.
    /// </summary>
    /// <param name="element">The element to get property description from.</param>
    /// <returns>Property's description.</returns>
    public override IProperty CreateProperty(Element element)
    {
      return new AssociatesProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
    }

    private class AssociatesProperty : InspectorProperty
    {
      /// <summary>
      /// Stays null until Editor is first read. After that the same editor instance is reused for
      /// this property object.
      /// </summary>
      private IPropertyEditor pEditor;

      public AssociatesProperty(IPropertyDescriptor descriptor,
        Element element, string propertyName) :
        base(descriptor, element, propertyName)
      {
      }

      ///<summary>
      /// Gets the editor of this property.
      /// </summary>
      /// <value>the editor or null</value>
      public override IPropertyEditor Editor
      {
        get
        {
          if (pEditor == null)
          {
            pEditor = new AssociatesEditor(ModelElement);
          }
          return pEditor;
        }
      }
    	/// <summary>
    	/// Changes the current value of property with the specified value.
    	/// </summary>
    	/// <param name="propValue">The new value.</param>
    	protected override void SetValue(string propValue)
    	{
        try
        {
          SciElement codeElement =
            SciUtils.FindCodeElement(ModelElement);
    
          if (codeElement != null)
          {
            // This must be read before base.SetValue. Afterwards it still holds the previous
            // value, which tells a cleared property apart from one that was already blank.
            string editedValue = SciUtils.GetDocCommentPropertyIgnoreCase(
              codeElement, PropertyName);

            base.SetValue(propValue);

            // Whether the code element already has an association link decides between updating
            // that link and creating a new one.
            Entity attribute = SciHelperAccess.SciHelper.FindModelLink(
              codeElement) as Entity;

            // Links of any other metaclass, like a null result, fall through to the creation
            // branch below.
            if (attribute != null && 
              "Association Link" == attribute.getUniqueName().getMetaclass())
            {
              LinkParticipantsCache cache = attribute as 
                LinkParticipantsCache;

              if (cache != null)
              {
                // The cached participants are cleared so they are read again after the value
                // change.
                cache.ClearParticipantsCache(true);
              }
              // A non-blank value sets "@directed" to "True". A blank value sets it to "False"
              // only if the previous value was non-blank; for example, clearing "Foo" gives
              // "False". If both values are blank, the flag is left as it is.
              if (propValue != null && propValue.Trim().Length > 0)
              {
                try
                {
                  attribute.setPropertyValue("@directed", true.ToString());
                }
                catch (VetoException)
                {}
              }
              else if (editedValue != null)
              {
                if (editedValue.Trim().Length > 0)
                {
                  try
                  {
                    attribute.setPropertyValue("@directed", false.ToString());
                  }
                  catch (VetoException)
                  {}
                }
              }
            }
            else if (propValue != null && propValue.Trim().Length > 0)
            {
              // The value is resolved as a fully qualified class name relative to this element. If
              // no class matches, no link is created.
              Element classTo = SciHelperAccess.SciHelper.FindClassByFQName(propValue, ModelElement);
                
              if (classTo != null)
              {
                // The new link is created under the element's parent. The template passes the code
                // element, and it passes the source and destination entity IDs as strings.
                Entity attributeOwner = ModelElement.getParent();
                Entity template = ModelAccess.getInstance().createEntityTemplate();
                template.setObjectPropertyValue("SciElement", codeElement);
                template.setPropertyValue("Source", ModelElement.getUniqueName().getID().ToString());
                template.setPropertyValue("Destination", classTo.getUniqueName().getID().ToString());

                try
                {
                  attribute = attributeOwner.createChildEntity("rc:sc:AssociationLink", template);
                  if (attribute != null)
                  {
                    attribute.setPropertyValue("@directed", true.ToString());
                  }
                }
                catch (VetoException)
                {}
              }
            }
          }
        }
        catch (Exception exception)
        {
    		  // The exception is only traced, not rethrown. If it happens after base.SetValue, the
    		  // new value stays stored even though the link may not have been updated.
    		  DebugMonitor.TraceException(this, exception);
    		}
    	}
		}
	}
}
