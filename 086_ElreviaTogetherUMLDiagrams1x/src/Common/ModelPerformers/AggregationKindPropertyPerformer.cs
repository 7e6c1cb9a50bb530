/*
 * Normalizes "@aggregationKind" so that only $aggregationComposite and $aggregationShared are ever
 * stored. Reads map any other value, including a missing one, to $aggregationNone. Writing
 * $aggregationNone stores null instead.
 */
using Element  = Elrevia.Together.OpenAPI3.Model.Elements.Element;
using Entity = Elrevia.Together.OpenAPI3.Model.Elements.Entity;

using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
  public class AggregationKindPropertyPerformer : PropertyPerformer
  {
    ///<EditorBrowsable>false</EditorBrowsable>
    public AggregationKindPropertyPerformer(): base( "@aggregationKind" )
    {}

    ///<EditorBrowsable>false</EditorBrowsable>
    protected override string GetValue( Element element, string propName )
    {
      Entity entity = element as Entity;
      // Non-entity elements give null rather than "$aggregationNone".
      if ( entity == null ) return null;

      string res = null;
      res = base.GetValue( element, propName );

      // A stored value of null, "" or "foo" is reported as "$aggregationNone".
      if ( res != "$aggregationComposite" && res != "$aggregationShared" )
      {
        res = "$aggregationNone";
      }
      return res;
    }
    
    ///<EditorBrowsable>false</EditorBrowsable>
    protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue( Element element, string propName, string propValue, Element template )
    {
      Elrevia.Together.OpenAPI3.Model.Elements.Property prop = null;
      if( "$aggregationNone" == propValue )
      {
        // A null value is passed, so "none" is never stored as text and reads fall back to the
        // default above.
        prop = base.SetValue( element, propName, null, template );
      }
      else
      {
        prop = base.SetValue( element, propName, propValue, template );
      }
      return prop;
    }
  }
}
