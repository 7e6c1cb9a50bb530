/*
 * Creates a dependency link from an interface by adding a field to it whose type is the supplier
 * class, then marking that field as an association with a dependency doc comment. The factory
 * returns a new performer on each call. InterfaceCreateLinkPerformer.DoCreate calls
 * CreateUNDescriptor with the parent interface and stores the result only when it is not null.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;
using Elrevia.SCI.Java;

namespace Elrevia.Together.ModelPerformers
{
/// <summary>
/// Create link performer factory.
/// </summary>
public class InterfaceCreateDependencyLinkPerformerFactory : PerformerFactory
{
  public Performer createPerformer()
  {
    return new InterfaceCreateDependencyLinkPerformer();
  }
}
/// <summary>
/// This class implements performer for interface creating dependency link action.
/// </summary>
public class InterfaceCreateDependencyLinkPerformer : InterfaceCreateLinkPerformer
{
  protected override UniqueNameDescriptor CreateUNDescriptor(
    SciClass parentInterface)
  {
    UniqueNameDescriptor result = null;
    SciClass sciSupplier = CMUtil.FindCMElementByTemplateID("Supplier", Template) as SciClass;
    if (sciSupplier != null)
    {
      // The template holds only the field's type name, which is the supplier's qualified name, and
      // AddNewField receives it as the description of the new field.
      Entity fieldTemplate = ModelAccess.getInstance().createEntityTemplate();
      fieldTemplate.setPropertyValue("TypeName", sciSupplier.QualifiedName);
      SciField field = SciUtils.AddNewField(parentInterface, fieldTemplate);
      if (field != null)
      {
        // Both properties are set on the new field before the descriptor is built. If the supplier
        // is not found or the field is not added, the method returns null and DoCreate sets no
        // descriptor.
        SciUtils.SetSciProperty(field, SciProperty.JAVA_IS_ASSOCIATION, true);
        SciUtils.SetDocCommentProperty(field, @"link", @"dependency");
        String localizedMCName = GetLocalizedMetaclassName("Dependency Link");
        result = CreateLinkUNDescriptor(
          "Dependency Link", localizedMCName, parentInterface, sciSupplier);

      }
    }
    return result;
  }
}
}
