using System;
using System.Collections; //for IEnumerator
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
/// <summary>
/// This class is a performer factory of child links for interface.
/// </summary>
public class InterfaceChildLinksPerformerFactory : PerformerFactory
{
  public Performer createPerformer()
  {
    return new InterfaceChildLinksPerformer();
  }
}
/// <summary>
/// This class returns all available child links.
/// </summary>
public class InterfaceChildLinksPerformer : SciChildLinksPerformer
{
  /// <summary>
  /// Handles linkes.
  /// </summary>
  /// <param name="objEntity">The object of linked nodes.</param>
  protected override void DoGet(Entity objEntity)
  {
    // Only interfaces are handled; any other metaclass gets no child links from here.
    if (!objEntity.getUniqueName().getMetaclass().Equals("Interface"))
      return;

    SciClass sciIntf = CMUtil.FindCodeElement(objEntity) as SciClass;
    if (sciIntf != null)
    {
      DoGetUmlGeneralizationLInk(objEntity, sciIntf);
      DetectDesignDependencies(objEntity);

      // Members are walked only when association or dependency creation is switched on.
      if (m_blnCreateAssociationsInInterfaces || m_bCreateDependency)
        DoGetMemberLinks(objEntity, sciIntf);
    }
  }

  /// <summary>
  /// Get generalization links.
  /// </summary>
  /// <param name="objEntity">The object of linked nodes.</param>
  private void DoGetUmlGeneralizationLInk(Entity objEntity, SciClass intf)
  {
    // An interface's parents are held in its extends list, so each entry is shown as a
    // generalization link.
    IEnumerator enumMember = intf.ExtendsList.Inheritences.GetEnumerator();
    while (enumMember.MoveNext()) //3.1
    {
      SciInheritance inheritance = enumMember.Current as SciInheritance;
      SciClass base_class = inheritance.ReferencedElement as SciClass;
      // Entries whose target is not a class in the code model, such as an unresolved type, are
      // skipped.
      if (base_class != null)
      {
        UniqueNameDescriptor descriptor =SciUinDescriptorAdapter.CreateLinkUNDescriptor(
          "Generalization Link", intf, base_class, inheritance);
        this.AddDescriptor(descriptor);
      }
    }
  }

  /// <summary>
  /// Get member links.
  /// </summary>
  /// <param name="objEntity">The object of linked nodes.</param>
  private void DoGetMemberLinks(Entity objEntity, SciClass intf)
  {
    IEnumerator enumList = intf.Members.GetEnumerator();
    while (enumList.MoveNext())
    {
      SciMember member = enumList.Current as SciMember;
      if (member is SciCompoundMember)
      {
        SciCompoundMember compoundMember = member as SciCompoundMember;
        
        // A compound member whose type cannot be resolved throws; that member is skipped, so one
        // bad type does not stop the rest.
        try
        {
          SciElement referencedType = compoundMember.Type.ReferencedElement;
          if (referencedType != null)
          {
            UniqueNameDescriptor descriptor =
              SciUinDescriptorAdapter.CreateLinkUNDescriptor(
              "Association Link", compoundMember.Name,
              compoundMember, referencedType);
            this.AddDescriptor(descriptor);
          }
        }
        catch (Exception)
        {/*skip this*/}
      }
      else if (member is SciMethod && m_bCreateDependency)
      {// Get parameter type and return type from inside method definition   
          DetectDependenciesInOperation(member as SciMethod);
      }
    }
  }

  /// <summary>
  /// Checks whether binding the SCI behind the element is required.
  /// </summary>
  /// <param name="nId">ID of the element.</param>
  /// <returns>True if required else false.</returns>
  protected override bool IsSCIBindingRequired(int nId)
  {
    bool isRequired = base.IsSCIBindingRequired(nId);

    Element elem = ModelAccess.getInstance().findElement(nId);
    if ((elem != null) &&
        "Association Link".Equals(elem.getUniqueName().getMetaclass()))
      isRequired = false;

    return isRequired;
  }
}
}
