/*
 * Resolves and redirects association links. The source is always the UIN of the code element
 * behind the link. When the source node has a non-blank "@Associates" property, that value is
 * resolved as a class name for the destination and is the value rewritten on reconnect. Otherwise
 * the destination comes from the type of the underlying field or compound member, and reconnecting
 * retargets that type's referenced element.
 */
using System;
using Elrevia.SCI;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Link {
    public class AssociationLinkPerformer : BasicLinkPerformer {
        protected override string GetSource(Element link) {
            string uin = null;
            SciElement element = SciUtils.FindCodeElement(link);
            if (element != null) {
                uin = SciHelperAccess.SciHelper.getUin(element);
            }
            return uin;
        }

        protected override string GetDestination(Element link) {
            string uin = null;
            // A non-blank "@Associates" value takes precedence over the member's declared type.
            string fqn = getAssocLinkDestinationFQN(link);
            if (fqn != null) {
                Element returnValue = SciHelperAccess.SciHelper.FindClassByFQName(fqn, link);
                if (returnValue != null) {
                    uin = returnValue.getUniqueName().getUin();
                }
            } else {
                SciElement element = SciUtils.FindCodeElement(link);
                if (element != null) {
                    // Only fields and compound members carry a type that names a destination; any
                    // other element leaves the UIN null.
                    if (element is SciField) {
                        Element destination = SciUtils.GetAssociationLinkDestination((SciField) element);
                        if (destination != null) {
                            uin = destination.getUniqueName().getUin();
                        }
                    } else if (element is SciCompoundMember) {
                        Element destination = SciUtils.GetAssociationLinkDestination((SciCompoundMember)element);
                        if (destination != null) {
                            uin = destination.getUniqueName().getUin();
                        }
                    }
                }
            }
            return uin;
        }

        /// <summary>
        /// Reconnecting needs both new participants. It also needs an unchanged source, or a link
        /// whose code-level source is the old source node, and a destination that differs from the
        /// old one.
        /// </summary>
        protected override bool CanSetParticipants(
            Entity link,
            Entity newSource,
            Entity newDest)
        {
            bool retval = false;
            if (newDest == null || newSource == null)
            {
                return false;
            }

            SciElement oldSciSource = SciHelperAccess.SciHelper.FindSciElement(((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Source);
            SciElement sciLinkSource = SciUtils.AssociationLink.getLinkSource(SciHelperAccess.SciHelper.FindSciElement(link));
            SciElement newSciSource = SciHelperAccess.SciHelper.FindSciElement(newSource);
            SciElement oldSciDest = SciHelperAccess.SciHelper.FindSciElement(((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Destination);
            if (oldSciSource == newSciSource || sciLinkSource == oldSciSource)
            {
                SciElement newSciDest = SciHelperAccess.SciHelper.FindSciElement(newDest);
                if (newSciDest != oldSciDest)
                {

                    // With "@Associates" in use, the source node decides whether the new qualified
                    // name is acceptable; a null destination element is passed as null.
                    if (isSupportUINProperty(link))
                    {
                        String associates = newSciDest == null ? null : newSciDest.QualifiedName;
                        retval = ((PropertyMap)(((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Source)).canSetPropertyValue("@Associates", associates);
                    }
                    else
                    {

                        // The new destination's registration class gives its meta type, which
                        // decides whether it can be an association target.
                        string nodeKind = ((PropertyMap)newDest).getPropertyValue("$registrationClass");
                        MetaInfo nodeInfo = ModelAccess.getInstance().getMetaInfo(nodeKind);
                        // A struct is accepted unless it is the node that already holds the link.
                        if (nodeInfo.TheMetaType == "mt:Struct")
                        {
                            retval = (((Element)link).getParent() != newDest);
                        }
                        else
                        {
                            retval = (
                                nodeInfo.TheMetaType == "mt:Class" ||
                                nodeInfo.TheMetaType == "mt:Interface" ||
                                nodeInfo.TheMetaType == "mt:Delegate" ||
                                nodeInfo.TheMetaType == "mt:Enum" ||
                                nodeInfo.TheMetaType == "mt:Union"
                                );
                        }
                    }
                }
            }
            return retval;
        }
        
        /// <summary>
        /// Returns false when the link has no code element, when the new destination has no SCI
        /// element, or when the member has no type. Otherwise it returns true.
        /// </summary>
        protected override bool SetParticipants(
            Entity link,Entity newSource,Entity newDest
            ) {
            SciElement element = SciUtils.FindCodeElement(link);
            if (element == null) {
                return false;
            }
            
            SciElement sciDest = SciHelperAccess.SciHelper.FindSciElement(newDest);
            if(sciDest == null){
                return false;
            }

            if (isSupportUINProperty(link)) {
                // A veto from the property write is swallowed, and the method still returns true.
                try {
                    ((PropertyMap)((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Source).setPropertyValue("@Associates", sciDest.QualifiedName);
                } catch (Elrevia.Together.OpenAPI3.Model.Elements.VetoException)
                {
                }
            } else { 
                SciType type = null;
                if (element is SciField) {
                    type = ((SciField) element).Type;
                } else if (element is SciCompoundMember) {
                    type = ((SciCompoundMember)element).Type;
                }
                if (type == null) {
                    return false;
                }
                // The referenced element is changed only if the type accepts it. Clearing the
                // cached "$Supplier" value makes the link pick up the new destination.
                if (type.CanSetReferencedElement(sciDest)) {
                    type.ReferencedElement = sciDest;
                    ((PropertyCache) link).ClearPropertyCache("$Supplier");
                }
            }
            return true;
        }
    
        private bool isSupportUINProperty(Element model) {
            return (getAssocLinkDestinationFQN(model) != null);
        }
    
        private string getAssocLinkDestinationFQN(Element model) {
            string retval = null;
            Entity link = ModelSearchHelper.GetEntity(model);
            if ((link != null) && (((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Source != null))
            {
                String result = ((PropertyMap)(((Elrevia.Together.OpenAPI3.Model.Elements.Link)link).Source)).getPropertyValue("@Associates");
                // A value that is empty or only whitespace counts as absent, so the member type is
                // used instead.
                if ((result != null) && (result.Trim().Length > 0))
                {
                    retval = result;
                }
            }
            return retval;
        }
    }
}
