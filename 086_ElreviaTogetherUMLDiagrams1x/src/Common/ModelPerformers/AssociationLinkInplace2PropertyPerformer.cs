/*
 * Read-only performer for the lower label of an association link. GetValue builds the text from
 * the link's entity and the client flag through ComplexLabelTextUtil. Every set and add check
 * returns false, and each write method returns null.
 */
using Element = Elrevia.Together.OpenAPI3.Model.Elements.Element;
using Entity = Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.ModelBasics.BasicPerformers;

using Elrevia.Together.UMLDiagrams1x.Common.Utils;
namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
  /// <summary>
  /// PropertyPerformer for the lower ComplexLabel of an AssociationLink
  /// </summary>
  public class AssociationLinkInplace2PropertyPerformer : BasicInplacePropertyPerformer
  {
    /// <summary>
    /// Set once in the constructor and passed unchanged to the label builder.
    /// </summary>
    private bool client;

    public AssociationLinkInplace2PropertyPerformer( bool client )
    {
      this.client = client;
    }

    protected override string GetValue( Element element, string propName )
    {
      return  ComplexLabelTextUtil.createAssociationLinkLowerLabel ( ModelSearchHelper.GetEntity( element ), 
                                                                     client );
    }

    protected override bool CanSetValue( Element element, string propName, string propValue, Element template )
    {
      // Refusing here keeps the computed label from being edited; the upper-label performer does
      // the same.
      return false;
    }

    protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue( Element element, string propName,
                                                                                   string propValue, Element template )
    {
      return null;
    }

    protected override bool CanAddProperty( Element element, string propName, string propValue )
    {
      return false;
    }

    protected override Elrevia.Together.OpenAPI3.Model.Elements.Property AddProperty( Element element, string propName, string propValue )
    {
      return null;
    }
  }
}
