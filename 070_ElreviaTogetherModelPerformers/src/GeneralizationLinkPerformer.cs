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
/// This class implements ModelPerformer for 'Generalization Link' type.
/// </summary>
public class GeneralizationLinkPerformer : BasicLinkPerformer
{
  /// <summary>
  ///  Constructor.
  /// </summary>
  public GeneralizationLinkPerformer()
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
    // Only the Supplier role is backed by code, so removing the client end needs no source change
    // and always succeeds.
    bool bDeleted = false;
    if ("Supplier".Equals(sRole))
      bDeleted = RemoveGeneralizationLink(TheLink.getParent(), objParticipant);
    else
      bDeleted = true;
    return bDeleted;
  }

  /// <summary>
  /// Removes the first extends entry of the client class whose target has the supplier's qualified
  /// name. Returns true when nothing matches or either side has no code class, so a link without
  /// source is still removable.
  /// </summary>
  protected bool RemoveGeneralizationLink(Element objClient, Element objSupplier)
  {
    bool checkDelete = true;

    SciClass sciClient = CMUtil.FindCodeElement(objClient) as SciClass;
    if (sciClient != null)
    {
      SciClass sciSupplier = CMUtil.FindCodeElement(objSupplier) as SciClass;
      if (sciSupplier != null)
      {
        // Only the extends list is searched; an implements entry to the same supplier is left
        // untouched.
        IEnumerator enumList = sciClient.ExtendsList.Inheritences.GetEnumerator();
        while (enumList.MoveNext()) //3.1
        {
          SciInheritance inheritance = enumList.Current as SciInheritance;
          if (inheritance.ReferencedElement.QualifiedName.Equals(sciSupplier.QualifiedName))
          {
            // Ask first so a locked or read-only source reports false instead of throwing from
            // Delete.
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
            // Stop after the first match: deleting changes the list being enumerated, and a second
            // entry with the same name is not expected.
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

    // Only a new supplier needs checking, because the client stays the link's parent.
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

    // Replacing the client end is never done here; this method returns false for it.
    if ("Supplier".Equals(sRole) && (objNewParticipant != null) && (objOldParticipant != null))       // 3.16
    {
      String sNewMetaclass = objNewParticipant.getUniqueName().getMetaclass();
      String sOldMetaclass = objOldParticipant.getUniqueName().getMetaclass();
      // Same metaclass on both ends, for example Class to Class: the link stays a generalization
      // and only the extends entry is swapped.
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
              // The old entry is removed before the new one is added, so a failed add leaves the
              // client with neither; the result is then false.
              bool blnDeleted = RemoveGeneralizationLink(TheLink.getParent(), objOldParticipant);
              bool blnCreated = false;
              //create new link here
              SciInheritance newInherit = SciUtils.GetSciFactory(sciClient).NewInheritance();

              if ((newInherit != null) &&
                newInherit.CanSetReferencedElement(sciNewSupplier))
              {
                newInherit.ReferencedElement = sciNewSupplier;
                if (sciClient.ExtendsList.CanPaste(newInherit, null, false))
                {
                  sciClient.ExtendsList.Paste(newInherit, null, false);
                  blnCreated = true;
                }
              }

              // Both steps must succeed for the replacement to count, but neither is undone on
              // failure.
              isReplaced = blnCreated && blnDeleted;
            }//if supNew
          }//if old sup           
        }//if sciClient
      }//end of if xxx=xxx
      else if ((sNewMetaclass == "Interface") &&
      (sOldMetaclass == "Class"))
      {//4.2
        Entity childEntity = TheLink.getParent();
        int nClientId = childEntity.getUniqueName().getID();
        // The new link is created under the client, so the client's ID is used both as the parent
        // and as the client.
        int nSupplierId = nClientId;

        int nNewSupp = objNewParticipant.getUniqueName().getID();

        if (TheLink.canDelete())
        {
          // The delete happens before the create check, so a refused create leaves no link at all
          // and returns false.
          TheLink.delete();
          //create Realization
          if (ModelActionHelper.CanCreateLink(nSupplierId,
            "Implementation Link", nClientId, nNewSupp, -1))
          {
            Element newLink = ModelActionHelper.CreateLink(nSupplierId,
              "Implementation Link", nClientId, nNewSupp, -1);
            isReplaced = (newLink != null);
          }
        }//end if delete ok
      }//end of if new-interface && old-class
    }

    return isReplaced;
  }
}

/// <summary>
/// This class is a performer factory for generalization.
/// </summary> 
public class GeneralizationLinkPropertyPerformerFactory : PerformerFactory
{
  /// <summary>
  /// Creates performer for generalization.
  /// </summary>
  /// <returns>Performed object.</returns>
  public Performer createPerformer()
  {
    return new GeneralizationLinkPropertyPerformer();
  }
}
/// <summary>
/// This class gets or sets element property.
/// </summary>
public class GeneralizationLinkPropertyPerformer : SciPropertyPerformer
{
  /// <summary>
  /// Gets name of the specified element property.
  /// </summary>
  /// <param name="objElement">The element.</param>
  /// <param name="sPropertyName">The property to get.</param>
  /// <returns>Property value or null.</returns>
  protected override String DoGetValue(Element objElement, String sPropertyName)
  {
    String strValue = null;

    Entity objLink = objElement as Entity;
    if (objLink == null)
      return strValue;

    String sParentMC = objElement.getParent().getUniqueName().getMetaclass();
    // Generalizations between actors or use cases have no source code, so their values come from
    // model names instead of code elements.
    if (sParentMC.Equals("Actor") || sParentMC.Equals("Use Case"))
      strValue = DoGetValues(objElement, sPropertyName);
    else if ("$name".Equals(sPropertyName))
      strValue = CMUtil.GetQualifiedName(objLink);
    else if ("Client".Equals(sPropertyName))
    {
      SciElement sciClient = SciUtils.FindCodeParticipant(objElement, "Client");
      if (sciClient != null)
        strValue = sciClient.Name;
    }
    else if ("Supplier".Equals(sPropertyName))
    {
      SciElement sciSupplier = SciUtils.FindCodeParticipant(objElement, "Supplier");
      if (sciSupplier != null)
        strValue = sciSupplier.Name;
    }
    else if ("ReadOnly".Equals(sPropertyName))
      strValue = IsReadOnly(objElement).ToString();

    return strValue;
  }

  /// <summary>
  /// Gets names from model participants for links without source. Unknown properties fall back to
  /// the base performer, and a missing participant gives an empty string, not null.
  /// </summary>
  private String DoGetValues(Element element, String propName)
  {
    String retValue = "";
    switch (propName)
    {
      case "$name":
        retValue = element.getUniqueName().getName();
        break;

      case "Client":
        Element clModelEl = SciUtils.FindModelParticipant(element, "Client");
        if (clModelEl != null)
          retValue = clModelEl.getUniqueName().getName();
        break;

      case "Supplier":
        Element supModelEl = SciUtils.FindModelParticipant(element, "Supplier");
        if (supModelEl != null)
          retValue = supModelEl.getUniqueName().getName();
        break;

      default:
        retValue = base.DoGetValue(element, propName);
        break;
    }
    return retValue;
  }

  /// <summary>
  /// Checks if it is possible to set property value.
  /// </summary>
  /// <param name="sPropertyName">Property name.</param>
  /// <param name="sPropValue">New value.</param>
  /// <param name="objElement">The element.</param>
  /// <returns>True if the property value can be changed.</returns>
  protected override bool DoCanSetValue(string sPropertyName, string sPropValue, Element objElement)
  {
    // Properties of this link are read-only; changes are made by replacing participants.
    return false;
  }

  /// <summary>
  /// Sets property value.
  /// </summary>
  /// <param name="sPropName">Property name.</param>
  /// <param name="sPropValue">New property value.</param>
  /// <param name="objElement">The element.</param>
  /// <returns>True if the property value was set.</returns>
  protected override bool DoSetValue(String sPropName, String sPropValue, Element objElement)
  {
    return false;
  }
}
}
