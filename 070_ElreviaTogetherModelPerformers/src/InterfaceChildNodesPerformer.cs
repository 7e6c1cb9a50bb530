using System.Collections; //for IEnumerator
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;
using Elrevia.SCI.Java;

namespace Elrevia.Together.ModelPerformers
{
/// <summary>
/// This class is a performer factory of child nodes groups perforer for type 'Interface'.
/// </summary>
public class InterfaceChildNodesPerformerFactory : PerformerFactory
{
  public Performer createPerformer()
  {
    return new InterfaceChildNodesPerformer();
  }
}
/// <summary>
/// This class returns all available group child nodes.
/// </summary>
public class InterfaceChildNodesPerformer : BasicChildNodesPerformer
{
  /// <summary>
  /// Handle children for interface.
  /// </summary>
  /// <param name="objEntity">The object, which children to return.</param>
  protected override void DoGet(Entity objEntity)
  {
    // An entity with no code class has no child nodes.
    SciClass intfMember = CMUtil.FindCodeElement(objEntity) as SciClass;
    if (intfMember == null)
      return;

    IEnumerator enumMember = intfMember.Members.GetEnumerator();
    while (enumMember.MoveNext())
    {
      SciMember entryMemb = enumMember.Current as SciMember;
      if (entryMemb is SciMethod)
      {
        AddDescriptor(CMUtil.CreateUNDescriptor(entryMemb as SciMethod));
      }
      else if (entryMemb is SciCompoundMember)
      {
        // Only compound members of the one-to-one or one-to-many kind are shown as nodes.
        if ((entryMemb.Kind == SciElementKind.JAVA_ONE_TO_MANY) ||
          (entryMemb.Kind == SciElementKind.JAVA_ONE_TO_ONE))
        {
          AddDescriptor(CMUtil.CreateUNDescriptor(entryMemb as SciCompoundMember));
        }
      }
      else if (entryMemb is SciField)
      {
        // Only fields marked as associations are shown; plain fields are left out.
        if (entryMemb.Kind == SciElementKind.JAVA_ASSOCIATION)
        {
          AddDescriptor(CMUtil.CreateUNDescriptor(entryMemb as SciField));
        }
      }
    }//while 
  }
}
}
