/*
 * Template-method base for label performers that show only when an element has an external label.
 * GetValue, CanSetValue and SetValue first ask hasExternalLabel and delegate to the matching
 * Internal* hook only when it returns true. The base hasExternalLabel returns false, so here reads
 * give null, checks give false and writes return null. Subclasses override hasExternalLabel and
 * may replace the hooks. Adding properties is refused in every case.
 */
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
  public class ExternalLabelPropertyPerformer : BasicInplacePropertyPerformer
  {
    protected override string GetValue( Element element, string propName )
    {
      if ( !hasExternalLabel( element ) ) return null;
      return InternalGetValue( element, propName );
    }

    /// <summary>
    /// Reads the named property straight from the entity's property map.
    /// </summary>
    protected virtual string InternalGetValue( Element element, string propName )
    {
      return ( (PropertyMap) ModelSearchHelper.GetEntity( element ) ).getPropertyValue( propName );
    }

    protected override bool CanSetValue( Element element, string propName, string propValue, Element template )
    {
      if ( !hasExternalLabel( element ) ) return false;
      return InternalCanSetValue( element, propName, propValue, template );
    }

    protected virtual bool InternalCanSetValue( Element element, string propName, string propValue, Element template )
    {
      // Validation and the write in InternalSetValue both target the entity found by
      // ModelSearchHelper.
      return ModelSearchHelper.GetEntity( element ).canSetPropertyValue( propName, propValue, template );
    }

    protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue( Element element, string propName,
                                                                                   string propValue, Element template )
    {
      if ( !hasExternalLabel( element ) ) return null;
      return InternalSetValue( element, propName, propValue, template );
    }

    protected virtual Elrevia.Together.OpenAPI3.Model.Elements.Property InternalSetValue( Element element, string propName,
                                                                                          string propValue, Element template )
    {
      return ModelSearchHelper.GetEntity( element ).setPropertyValue( propName, propValue, template );
    }

    protected override bool CanAddProperty( Element element, string propName, string propValue )
    {
      return false;
    }

    protected override Elrevia.Together.OpenAPI3.Model.Elements.Property AddProperty( Element element, string propName, string propValue )
    {
      return null;
    }

    /// <summary>
    /// The gate for all three operations; a subclass must override it to enable the label.
    /// </summary>
    protected virtual bool hasExternalLabel( Element element )
    {
      return false;
    }
  }
}
