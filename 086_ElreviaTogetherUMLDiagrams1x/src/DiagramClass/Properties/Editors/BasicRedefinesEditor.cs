/*
 * Builds the list of starting points for a dialog that picks which inherited members an operation
 * or attribute redefines. getRoots begins at the edited element's owner and walks its child links
 * whose metaclass is in the subclass-supplied set. It collects each link's destination and
 * recurses into it, so every ancestor reached this way becomes a root. The two subclasses differ
 * only in the model class queried for RedefinesLink20 destinations. Each fills its static sets
 * once in a static constructor and returns them from the overrides.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors
{
  using System;
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.OpenAPI3.Model.Enums;
  using Elrevia.Together.OpenAPI3.Model.Utils;

  public abstract class BasicRedefinesEditor : ChooseLinkDestinationsEditor
  {
    /// <summary>
    /// Metaclass names of the links followed upward; a child whose metaclass is not in this set is
    /// ignored.
    /// </summary>
    protected abstract Hashset getLinkToDestinationsMetaclasses();

    public BasicRedefinesEditor( Element element, string linkRegClass ) :
      base( "$property.editor.design.redefines_editor", element,
      "property.editor.redefinesdlg.title", "Help.Topic.RedefinesDialog",
      linkRegClass )
    {
    }

    protected override System.Collections.ICollection getRoots()
    {
      Hashset roots = new Hashset();
      // The walk starts at the parent because the edited element is a member, and a fresh visited
      // set per call keeps earlier calls from hiding entities.
      updateRoots( EditedElement.getParent(), roots, new Hashset() );
      return roots;
    }


    private void updateRoots( Entity entity, Hashset roots, Hashset visited )
    {
      //cycles detection
      if( visited.Contains( entity ) )
      {
        return;
      }

      // Marked before the children are read, so a chain A to B to A adds A again as a root but
      // stops there instead of looping.
      visited.Add( entity );

      EntityEnumeration children = ( ( Container ) entity ).childEntities();

      while( children.hasMoreElements() )
      {
        Entity entry = children.next();
        //checks for links leading to the redefinition sources
        string linkMeta = entry.getUniqueName().getMetaclass();

        if( getLinkToDestinationsMetaclasses().Contains( linkMeta ) )
        {
          Object linkDest = ( ( Link ) entry ).Destination;

          // Destinations that are not entities are neither added nor followed.
          if( linkDest is Entity )
          {
            roots.Add( linkDest );
            updateRoots( ( Entity ) linkDest, roots, visited );
          }
        }
      }
    }
  }

  internal class OperationRedefinesEditor : BasicRedefinesEditor
  {
    static OperationRedefinesEditor()
    {
      foreach( string s in ChooseLinkDestinationsEditor.getLinkDestinations( "rc:design:Operation", "RedefinesLink20" ) )
      {
        selectableRegClasses.Add( s );
        visibleRegClasses.Add( s );
      }
      // Static field initializers run before this constructor body, so the sets filled here
      // already exist even though they are declared below.
      LinkToDestinationsMetaclasses.AddRange( new string[] { "Implementation Link", "Generalization Link" } );
    }

    private static Hashset visibleRegClasses = new Hashset();

    private static Hashset selectableRegClasses = new Hashset();

	  private static Hashset LinkToDestinationsMetaclasses = new Hashset();

	  public OperationRedefinesEditor(Element element) 
		  : base(element, "RedefinesLink20" ) 
	  {
	  }

	  protected override Hashset getVisibleRegClasses()
	  {
		  return visibleRegClasses;
	  }

	  protected override Hashset getSelectableRegClasses()
	  {
		  return selectableRegClasses;
	  }

    protected override Hashset getLinkToDestinationsMetaclasses()
    {
      return LinkToDestinationsMetaclasses;
    }
  }

  internal class AttributeRedefinesEditor : BasicRedefinesEditor
  {
    static AttributeRedefinesEditor()
    {
      foreach( string s in ChooseLinkDestinationsEditor.getLinkDestinations( "rc:design:Attribute", "RedefinesLink20" ) )
      {
        selectableRegClasses.Add( s );
        visibleRegClasses.Add( s );
      }
      LinkToDestinationsMetaclasses.AddRange( new string[] { "Implementation Link", "Generalization Link" } );
    }

    private static Hashset visibleRegClasses = new Hashset();

    private static Hashset selectableRegClasses = new Hashset();

	  private static Hashset LinkToDestinationsMetaclasses = new Hashset();

	  public AttributeRedefinesEditor(Element element) 
		  : base(element, "RedefinesLink20" ) 
	  {
	  }

	  protected override Hashset getVisibleRegClasses()
	  {
		  return visibleRegClasses;
	  }

	  protected override Hashset getSelectableRegClasses()
	  {
		  return selectableRegClasses;
	  }

    protected override Hashset getLinkToDestinationsMetaclasses()
    {
      return LinkToDestinationsMetaclasses;
    }
  }
}
