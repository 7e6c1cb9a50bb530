/*
 * Hides an implied stereotype on special links while keeping it stored. For links where
 * specialCase holds, GetValue lists every stereotype except "communicate". CanSetValue and
 * SetValue first pass the new value through nameExtend, which adds "communicate" back if it is
 * missing. All other links go straight to the base stereotype performer.
 */
using System.Text;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
  public class AssociationLinkStereotypePropertyPerformer : EntityStereotypePropertyPerformer
  {
    ///<EditorBrowsable>false</EditorBrowsable>
    public AssociationLinkStereotypePropertyPerformer()
		{}

    ///<EditorBrowsable>false</EditorBrowsable>
    protected override string GetValue( Element element, string propName )
    {
      // Stored values ["communicate", "actor", "ui"] are shown as "actor, ui". The match is exact
      // and case-sensitive.
      if ( specialCase( element ) ) {
        string[] vals = InplaceUtils.GetMultiPropertyValues( ModelSearchHelper.GetEntity( element ), propName );
        StringBuilder sb = new StringBuilder();
        foreach ( string newName in vals ) {
          if ( !getSpecialStereotypeValue().Equals( newName ) ) {
            if ( sb.Length > 0 ) {
              sb.Append( ", " );
            }
            sb.Append( newName );
          }
        }
        return sb.ToString();
      }

      return base.GetValue( element, propName );
    }

    /// <summary>
    /// Virtual hooks let a subclass choose which links are special and which stereotype is implied
    /// for them.
    /// </summary>
    virtual protected bool specialCase( Element element )
    {
			return ViewmapUtil.isCommunicateLink( ModelSearchHelper.GetEntity( element ) );
    }

    virtual protected string getSpecialStereotypeValue()
    {
      return "communicate";
    }

    private string nameExtend( Element linkEntity, string newStereotype )
    {
      if ( specialCase( linkEntity ) )
      {
        // Splits the proposed value into stereotypes. If the special one is missing, it is
        // appended and the list is rejoined; if already present, the value passes through
        // unchanged.
        string[] isAlreadyNicked = InplaceUtils.SplitMultiValue( linkEntity, newStereotype, null );
        if ( System.Array.IndexOf( isAlreadyNicked, getSpecialStereotypeValue() ) == -1 ) {
          System.Collections.ArrayList myList = new System.Collections.ArrayList( isAlreadyNicked );

          myList.Add( getSpecialStereotypeValue() );
          return InplaceUtils.JoinMultiValue( myList.ToArray( typeof( string ) ) as string[] );
        }
      }

      return newStereotype;
    }

    protected override bool CanSetValue( Element element, string propName, string propValue, Element aTemplate )
    {
      // The check and the write both see the extended value, so validation runs on exactly what
      // SetValue will store.
      return base.CanSetValue( element, propName, nameExtend( element, propValue ), aTemplate );
    }

    protected override Elrevia.Together.OpenAPI3.Model.Elements.Property SetValue( Element element, string propName, string propValue, Element template )
    {
      return base.SetValue( element, propName, nameExtend( element, propValue ), template );
    }
  }
}
