/*
 * Enforces two limits on transitions. A source whose registration class is "rc:pseudostate:join"
 * may own only one link child of the transition's metaclass. A destination that is
 * "rc:pseudostate:fork" may have only one incoming link of that metaclass. One overload takes only
 * a metaclass name, for a link that does not exist yet. The other takes an existing link, reads
 * its metaclass and skips the link itself, so reconnecting or moving a link is not blocked by its
 * own presence.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams20.DiagramStateChart.ModelPerformers {
    /// <summary>
    /// Utilities for manipulating uml transitions.
    /// </summary>
    internal abstract class TransitionUtils {
        /// <summary>
        /// The constructor is private on an abstract type, so no instance can be made and only the
        /// static methods are used.
        /// </summary>
        private TransitionUtils() {
        }

        /// <summary>
        /// A null source or destination skips its check. Example: a join source that already has
        /// one child of linkMetaclass returns false.
        /// </summary>
        public static bool ValidateTransition(Entity source, Entity destination, string linkMetaclass) {
            if (null != source) {
                string sourceRegClass = source.getMetaInfo().TheRegistrationClass;
                if ("rc:pseudostate:join" == sourceRegClass) {
                    // join already participates in some link
                    if (null != ModelSearchHelper.FindFirstChildEntityByMetaclass(source, linkMetaclass)) {
                        return false;
                    }
                }
            }

            if (null != destination) {
                string destRegClass = destination.getMetaInfo().TheRegistrationClass;
                if ("rc:pseudostate:fork" == destRegClass) {
                    foreach (Entity entityLink in
                        ModelAccess.getInstance().GetIncomingLinks(destination)) {
                            
                        if (entityLink.getUniqueName().getMetaclass() == linkMetaclass) {
                            return false;
                        }
                    }
                }
            }
          
            return true;
        }

        /// <summary>
        /// The link must not be null, and neither may the source. Example: a join whose only
        /// matching child is this link passes, because that child is skipped.
        /// </summary>
        public static bool ValidateTransition(Entity source, Entity destination, Entity link) {
            string refLinkMetaclass = link.getUniqueName().getMetaclass();

            if (source.getMetaInfo().TheRegistrationClass == "rc:pseudostate:join") {
                EntityEnumeration enumeration = source.childEntities();
                while (enumeration.hasMoreElements()) {
                    Entity child = enumeration.next();

                    if(child == link) {
                        continue;
                    }

                    if (child.getUniqueName().getMetaclass() == refLinkMetaclass) {
                        // join already participates in incoming link
                        return false;
                    }
                }
            }

            if (null != destination) {
                if (destination.getMetaInfo().TheRegistrationClass == "rc:pseudostate:fork") {
                    foreach (Entity entityLink in
                        ModelAccess.getInstance().GetIncomingLinks(destination)) {
                        // The link is compared by reference to exclude itself from the count of
                        // incoming links.
                        if ((entityLink != link) && (entityLink.getUniqueName().getMetaclass() == refLinkMetaclass)) {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
    }
}
