/*
 * Creates a generalization link from an interface by adding an inheritance entry that references
 * the supplier class to the interface's extends list. DoCanCreate narrows the base checks to
 * interface suppliers. CreateUNDescriptor returns null whenever the supplier is missing or the
 * factory, reference or paste step refuses, which leaves DoCreate with no descriptor.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
/// <summary>
/// Create link performer factory.
/// </summary>
public class InterfaceCreateGeneralizationLinkPerformerFactory : PerformerFactory
{
  public Performer createPerformer()
  {
    return new InterfaceCreateGeneralizationLinkPerformer();
  }
}

/// <summary>
/// This class implements performer for interface creating generalization link action.
/// </summary>
public class InterfaceCreateGeneralizationLinkPerformer : InterfaceCreateLinkPerformer
{
  /// <summary>
  /// Checks if it is possible to create link performer.
  /// </summary>
  /// <returns>True if this is possible.</returns>
  protected override bool DoCanCreate()
  {
    if (!base.DoCanCreate())
      return false;

    bool bCanCreate = false;
    // With no supplier metadata there is nothing to test beyond the base checks, so creation is
    // allowed.
    if (SupplierMetaInfo == null)
      return true; 

    // An interface supplier is allowed only when CMUtil.IsAncestor(Parent, Supplier) is false. Any
    // other metaclass, such as "Class", leaves bCanCreate false.
    if ("Interface" == SupplierMetaInfo.TheMetaclass)
    {
      bCanCreate = !CMUtil.IsAncestor(this.Parent, Supplier);
    }
    return bCanCreate;
  } 

  protected override UniqueNameDescriptor CreateUNDescriptor(
    SciClass parentInterface)
  {
    UniqueNameDescriptor result = null;
    SciClass supplier = CMUtil.FindCMElementByTemplateID("Supplier", Template) as SciClass;
    if (supplier != null)
    {
      // The inheritance object comes from the factory for the interface's own language. Each later
      // step, setting the supplier reference and then pasting into ExtendsList, is checked with
      // its Can method before it runs.
      SciInheritance inherit = SciModelAccess.Model.GetFactory(parentInterface.Language).NewInheritance();
      if ((inherit != null) && inherit.CanSetReferencedElement(supplier))
      {
        inherit.ReferencedElement = supplier;
        if (parentInterface.ExtendsList.CanPaste(inherit, null, false))
        {
          inherit = parentInterface.ExtendsList.Paste(inherit, null, false) as SciInheritance;
          String localizedMCName = GetLocalizedMetaclassName("Generalization Link");
          result = CreateLinkUNDescriptor(
            "Generalization Link", localizedMCName, parentInterface, supplier);
        }
      }
    }
    return result;
  }
}
}
