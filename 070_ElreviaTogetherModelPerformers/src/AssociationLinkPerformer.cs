/*
 * Keeps the code behind an association link in step when one of the link's ends is removed or
 * replaced. Removing either end deletes the code element found for the Client participant, through
 * RemoveAssociationLink. Replacing the Supplier end re-points the type reference of the Client's
 * SciField at the SciClass of the new supplier. Before that happens, DoCanReplaceParticipant runs
 * the base checks and CMUtil.canBeReference. After a successful replace, the link's cached
 * Supplier property is cleared so that it is read again from code.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;

namespace Elrevia.Together.ModelPerformers
{
    public class AssociationLinkPerformer : BasicLinkPerformer
    {
        #region Override methods from BasicLinkPerformer

        protected override bool DoDeleteParticipant(String sRole, Element objParticipant)
        {
            // Any role other than Client or Supplier is left untouched and reported as false.
            bool bRetVal = false;
            if ("Client".Equals(sRole))
            {
                // if you remove only the shape from diagram, the Client element will be deleted
                bRetVal = RemoveAssociationLink(objParticipant);
            }
            else if ("Supplier".Equals(sRole))
            {
                // if the supplier is removed only from the diagram, remove also
                // the association field
                Element objClient = Basics.SciUtils.FindModelParticipant(this.TheLink, "Client");
                if (objClient != null)
                {
                    bRetVal = RemoveAssociationLink(objClient);
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Returns true when no code element exists for the client, because there is nothing to
        /// delete. Returns false when CanDelete refuses or Delete throws.
        /// </summary>
        protected bool RemoveAssociationLink(Element objClient)
        {
            bool bRetVal = true;
            SCI.SciElement participant = CMUtil.FindCodeElement(objClient);
            if (participant != null)
            {
                bRetVal = participant.CanDelete();
                if (bRetVal)
                {
                    try
                    {
                        participant.Delete();
                    }
                    catch
                    {
                        bRetVal = false;
                    }
                }
			}
            return bRetVal;
        }

        protected override bool DoReplaceParticipant(String sRole, Element objOldParticipant, Element objNewParticipant)
        {
            // Only Supplier replacement is handled. Any missing step (client, SciField, new
            // SciClass, a type that accepts the class) leaves the result false.
            bool bRetVal = false;
			if ("Supplier".Equals(sRole))
			{
				Element objClient = Basics.SciUtils.FindModelParticipant(this.TheLink, "Client");
				if (objClient != null)
				{
					SciField field = CMUtil.FindCodeElement(objClient) as SciField;
					if (field != null)
					{
						SciClass newClass = CMUtil.FindCodeElement(objNewParticipant) as SciClass;
						if (newClass != null)
						{
							SciType theType = field.Type;
							// After the referenced element changes, the cached Supplier value of
							// the link is cleared so the next property read reflects the new
							// class.
							if ((theType != null) && ((SciReference)theType).CanSetReferencedElement(newClass))
							{
								((SciReference)theType).ReferencedElement = newClass;
								((PropertyCache)(object)TheLink).ClearPropertyCache("Supplier");
								bRetVal = true;
							}
						}
					}
				}
			}
            return bRetVal;
        }

        protected override bool DoCanReplaceParticipant(String sRole, Element objOldParticipant, Element objNewParticipant)
        {
            // The base class checks run first, and a refusal there ends the check before the
            // Supplier-specific reference test.
            if (!base.DoCanReplaceParticipant(sRole, objOldParticipant, objNewParticipant))
            {
                return false;
            }
            if ("Supplier".Equals(sRole))
            {
                //  search field type reference
                Element objClient = Basics.SciUtils.FindModelParticipant(this.TheLink, "Client");
                if (!CMUtil.canBeReference(objClient, objNewParticipant))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
