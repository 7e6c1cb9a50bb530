using System;
using System.Collections; //for IEnumerator
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.SCI;              //for classes
using Elrevia.Together.DesignModel; //for exceptions

namespace Elrevia.Together.ModelPerformers
{
/// <summary>
/// This class is a performer factory for 'Implementation Link' type.
/// </summary>
public class ImplementationLinkPerformerFactory : PerformerFactory
{
  public Performer createPerformer()
  {
    return new ImplementationLinkPerformer();
  }
}

/// <summary>
/// This class implements ModelPerformer for 'Implementation Link' type.
/// </summary>
public class ImplementationLinkPerformer : BasicLinkPerformer
{
  /// <summary>
  ///  Constructor.
  /// </summary>
  public ImplementationLinkPerformer()
  {
  }

  /// <summary>
  /// Checks participant removal action.
  /// </summary>
  /// <param name="sRole">Link's participant role.</param>
  /// <param name="objParticipant">A participant to be removed.</param>
  /// <returns>True, if the participant can be removed.</returns>
  protected override bool DoDeleteParticipant(String sRole,
    Element objParticipant)
  {
    bool bDeleted = false;
    // The client role has no code of its own, so removing it always succeeds.
    if ("Supplier".Equals(sRole))
      bDeleted = RemoveImplementationLink(TheLink.getParent(), objParticipant);
    else
      bDeleted = true;
    return bDeleted;
  }

  /// <summary>
  /// Removes the first implements entry of the client whose target has the supplier's qualified
  /// name. Returns true when no entry matches or no code class is found.
  /// </summary>
  protected bool RemoveImplementationLink(Element objClient, Element objSupplier)
  {
    bool checkDelete = true;

    SciClass sciClient = CMUtil.FindCodeElement(objClient) as SciClass;
    if (sciClient != null)
    {
      SciClass sciSupplier = CMUtil.FindCodeElement(objSupplier) as SciClass;
      if (sciSupplier != null)
      {
        IEnumerator enumList = sciClient.ImplementsList.Inheritences.GetEnumerator();
        while (enumList.MoveNext()) //3.1
        {
          SciInheritance inheritance = enumList.Current as SciInheritance;
          if (inheritance.ReferencedElement.QualifiedName.Equals(sciSupplier.QualifiedName))
          {
            checkDelete = inheritance.CanDelete();
            if (!checkDelete)
              break;

            try
            {
              inheritance.Delete();
            }
            catch
            {
              checkDelete = false;
            }
            break;
          }
        }//while enum
      }
    }

    return checkDelete;
  }
  /// <summary>
  /// Checks participant replacement action. 
  /// </summary>
  /// <param name="sRole">Link's participant role.</param>
  /// <param name="objOldParticipant">The old participant.</param>
  /// <param name="objNewParticipant">The new participant.</param>
  /// <returns>True, if the participant can be replaced.</returns>
  protected override bool DoCanReplaceParticipant(String sRole,
    Element objOldParticipant, Element objNewParticipant)
  {
    if (!base.DoCanReplaceParticipant(sRole, objOldParticipant, objNewParticipant))
      return false;

    // Only a new supplier is checked against the link's client for a valid reference.
    if ("Supplier".Equals(sRole)) //3.13
    {
      Element objCliModelEl =
        SciUtils.FindModelParticipant(this.TheLink, "Client");
      if (!CMUtil.canBeReference(objCliModelEl, objNewParticipant))
        return false;
    }

    return true;   // replacing is ok
  }

  /// <summary>
  /// Performs the participant replacement.
  /// </summary>
  /// <param name="sRole">Link's participant role.</param>
  /// <param name="objOldParticipant">The old participant.</param>
  /// <param name="objNewParticipant">The new participant.</param>
  /// <returns>True, if the participant can be replaced.</returns>
  protected override bool DoReplaceParticipant(String sRole,
    Element objOldParticipant, Element objNewParticipant)
  {
    bool isReplaced = false;

    if ("Supplier".Equals(sRole) && (objNewParticipant != null) && (objOldParticipant != null))       // 3.16
    {
      String sNewMetaclass = objNewParticipant.getUniqueName().getMetaclass();
      String sOldMetaclass = objOldParticipant.getUniqueName().getMetaclass();
      // Same metaclass: the implements entry is swapped and the link keeps its type.
      if (sNewMetaclass == sOldMetaclass) //4.1
      {
        SciClass sciClient = CMUtil.FindCodeElement(TheLink.getParent()) as SciClass;
        if (sciClient != null)
        {
          SciClass sciOldSupplier = CMUtil.FindCodeElement(objOldParticipant) as SciClass;
          if (sciOldSupplier != null)
          {
            SciClass sciNewSupplier = CMUtil.FindCodeElement(objNewParticipant) as SciClass;
            if (sciNewSupplier != null)
            {
              // The removal runs before the new entry is pasted, so a failed paste leaves no
              // entry, and the result is false.
              bool blnDeleted = RemoveImplementationLink(TheLink.getParent(), objOldParticipant);
              bool blnCreated = false;
              //create new link here
              SciInheritance newInherit = SciUtils.GetSciFactory(sciClient).NewInheritance();

              if ((newInherit != null) &&
                newInherit.CanSetReferencedElement(sciNewSupplier))
              {
                newInherit.ReferencedElement = sciNewSupplier;
                String strNewClientMC = objNewParticipant.getUniqueName().getMetaclass();
                // The new supplier's metaclass selects the list: an interface goes in implements,
                // a class in extends.
                if ("Interface".Equals(strNewClientMC))
                {
                  if (sciClient.ImplementsList.CanPaste(newInherit, null, false))
                  {
                    sciClient.ImplementsList.Paste(newInherit, null, false);
                    blnCreated = true;
                  }
                }
                else if ("Class".Equals(strNewClientMC))
                {
                  if (sciClient.ExtendsList.CanPaste(newInherit, null, false))
                  {
                    sciClient.ExtendsList.Paste(newInherit, null, false);
                    blnCreated = true;
                  }
                }
              }

              // Nothing is rolled back if only one of the two steps succeeded.
              isReplaced = blnCreated && blnDeleted;
            }//if supNew
          }//if old sup           
        }//if sciClient
      }//end of if xxx=xxx
      else if ((sNewMetaclass == "Class") &&
        (sOldMetaclass == "Interface")) //4.2
      {
        Entity childEntity = TheLink.getParent();
        int nClientId = childEntity.getUniqueName().getID();
        // The client's ID serves as both the parent and the client of the new link.
        int nSupplierId = nClientId;

        int nNewSupp = objNewParticipant.getUniqueName().getID();

        if (TheLink.canDelete())
        {
          // The old link is gone before the create check runs, so a refused create returns false
          // with no link left.
          TheLink.delete();
          //create Generalization
          if (ModelActionHelper.CanCreateLink(nSupplierId,
            "Generalization Link", nClientId, nNewSupp, -1))
          {
            Element newLink = ModelActionHelper.CreateLink(nSupplierId,
              "Generalization Link", nClientId, nNewSupp, -1);
            isReplaced = (newLink != null);
          }
        }//end if delete ok
      }
    }

    return isReplaced;
  }
}
}
