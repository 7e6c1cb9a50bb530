using System;
using System.Collections; //for IEnumerator
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers
{
/// <summary>
/// Creates the delete performer used for implementation links.
/// </summary>
public class ImplementationLinkDeletePerformerFactory : PerformerFactory
{
  public Performer createPerformer()
  {
    return new ImplementationLinkDeletePerformer();
  }
}
/// <summary>
/// This class deletes object.
/// </summary>
public class ImplementationLinkDeletePerformer : SciDeletePerformer
{
  /// <summary>
  /// Checks if it is possible to delete object.
  /// </summary>
  /// <param name="objElement">The object to delete.</param>
  /// <returns>True if it is possible to delete current object.</returns>
  protected override bool DoCanDelete(Element objElement)
  {
    // Deletion is always allowed here; DoDelete reports any refusal from the source.
    bool bDeleted = true;

    return bDeleted;      // deleting is ok
  }

  /// <summary>
  /// Deletes object from SCI.
  /// </summary>
  /// <param name="objElement">The object to delete.</param>
  /// <returns>True if the object was successfully deleted from SCI.</returns>
  protected override bool DoDelete(Element objElement)
  {
    bool bDeleted = true;

    // Either end may resolve to no code class; then nothing in source is touched and the delete
    // reports success.
    SciClass sciClient = SciUtils.FindCodeParticipant(objElement, "Client") as SciClass;
    SciClass sciSupplier = SciUtils.FindCodeParticipant(objElement, "Supplier") as SciClass;

    if ((sciClient != null) && (sciSupplier != null))
    {
      // Only the implements list is searched, so an extends entry to the same supplier stays.
      IEnumerator enumList = sciClient.ImplementsList.Inheritences.GetEnumerator();
      while (enumList.MoveNext()) //3.1
      {
        SciInheritance inheritance = enumList.Current as SciInheritance;
        if (inheritance.ReferencedElement.QualifiedName.Equals(
          sciSupplier.QualifiedName))
        {
          // A refusal from the code model stops the search and is passed back as the result.
          bDeleted = inheritance.CanDelete();
          if (!bDeleted)
            break;

          try
          {
            inheritance.Delete();
          }
          catch
          {
            bDeleted = false;
          }
          // Only the first matching entry is removed, and enumeration stops before the changed
          // list is read again.
          break;
        }
      }//while enum
    }

    return bDeleted;            // deleting is ok
  }
}
}
