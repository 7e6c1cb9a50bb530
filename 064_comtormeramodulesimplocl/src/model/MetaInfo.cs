/*
 * Reads and writes OCL constraints in the model by metaclass name. The isX tests compare an
 * element's metaclass with fixed strings, and the helpers walk a Constraint's child entities to
 * find its ValueSpecification or a ConstraintLink. A constraint's text and language live as the
 * $body and $language properties of that ValueSpecification, so each getter and setter first looks
 * it up. When none is found, the getters return defaults and the setters do nothing.
 */
namespace com.tormera.modules.impl.ocl.model {
    using System;
    using com.ms.vjsharp.cor;
    using System.Windows.Forms;
    using com.ms.vjsharp.lang;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    
    
    public class MetaInfo {
        
        public const System.String VALUE_SPECIFICATION = "ValueSpecification";
        
        public const System.String CONSTRAINT = "Constraint";
        
        public const System.String CONSTRAINT_LINK = "ConstraintLink";
        
        public const System.String SEMANTIC_LINK = "SemanticLink";
        
        public const System.String PROPERTY_MACRO_BODY = "$body";
        
        public const System.String PROPERTY_BODY = "body";
        
        public const System.String PROPERTY_MACRO_LANGUAGE = "$language";
        
        public const System.String PROPERTY_LANGUAGE = "language";
        
        public const System.String PROPERTY_ORIGINAL_NAME = "originalName";
        
        public const System.String PROPERTY_LINK_TYPE = "linkType";
        
        public const System.String PROPERTY_ABSOLUTE_INDEX = "index";
        
        public const System.String PROPERTY_ORIGINAL_PARAM_TYPE = "paramType";
        
        public const System.String PROPERTY_ORIGINAL_PARAM_NUMBER = "paramNumber";
        
        public const System.String VALUE_OCL_LANGUAGE = "ocl";
        
        public const System.String VALUE_TEXT_LANGUAGE = "text";
        
        /// <summary>
        /// Each isX test dereferences its argument and that argument's unique name, so the element
        /// must not be null; the constant comes first in the comparison.
        /// </summary>
        public static bool isValueSpecification(Element valueSpecification) {
            return StringImpl.equals(VALUE_SPECIFICATION, valueSpecification.getUniqueName().getMetaclass());
        }
        
        public static bool isConstraint(Element constraint) {
            return StringImpl.equals(CONSTRAINT, constraint.getUniqueName().getMetaclass());
        }
        
        public static bool isConstraintLink(Element link) {
            return StringImpl.equals(CONSTRAINT_LINK, link.getUniqueName().getMetaclass());
        }
        
        public static bool isSemanticLink(Element link) {
            return StringImpl.equals(SEMANTIC_LINK, link.getUniqueName().getMetaclass());
        }
        
        /// <summary>
        /// Returns the first child entity whose metaclass is ValueSpecification. It returns null
        /// when the argument is not an Entity, is not a Constraint, or has no such child.
        /// </summary>
        public static Element getValueSpecification(Element constraintElement) {
            if (constraintElement is Entity && 
                    isConstraint(constraintElement)) {
                Entity constraint = ((Entity)(constraintElement));
                Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration it = constraint.childEntities();
                for (; it.hasMoreElements(); ) {
                    Entity child = it.next();
                    if (isValueSpecification(child)) {
                        return child;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Never returns null: a missing ValueSpecification and a missing $body both give an empty
        /// string.
        /// </summary>
        public static System.String getConstraintText(Entity constraintElement) {
            Element valueSpecification = getValueSpecification(constraintElement);
            if (valueSpecification == null) {
                return "";
            }
            System.String result = valueSpecification.getPropertyValue(PROPERTY_MACRO_BODY);
            return result == null ? "" : result;
        }
        
        /// <summary>
        /// Falls back to "ocl" only when there is no ValueSpecification; otherwise it returns the
        /// $language value as read, without the null replacement that getConstraintText applies.
        /// </summary>
        public static System.String getConstraintLanguage(Entity constraintElement) {
            Element valueSpecification = getValueSpecification(constraintElement);
            if (valueSpecification == null) {
                return VALUE_OCL_LANGUAGE;
            }
            return valueSpecification.getPropertyValue(PROPERTY_MACRO_LANGUAGE);
        }
        
        /// <summary>
        /// Does nothing when the element has no ValueSpecification, so text cannot be stored on a
        /// constraint that lacks one.
        /// </summary>
        public static void setConstraintText(Element constraintElement, System.String text) {
            Element valueSpecification = getValueSpecification(constraintElement);
            if (valueSpecification != null) {
                valueSpecification.setPropertyValue(PROPERTY_MACRO_BODY, text);
            }
        }
        
        public static void setConstraintLanguage(Entity constraint, System.String constraintLanguage) {
            Element valueSpecification = getValueSpecification(constraint);
            if (valueSpecification != null) {
                valueSpecification.setPropertyValue(PROPERTY_MACRO_LANGUAGE, constraintLanguage);
            }
        }
        
        /// <summary>
        /// Returns the first ConstraintLink child whose destination is set and skips links without
        /// one. Each ConstraintLink child must be a Link, since it is cast before its destination
        /// is read.
        /// </summary>
        public static Entity getConstraintLink(Element constraintElement) {
            if (constraintElement is Entity && 
                    isConstraint(constraintElement)) {
                Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration it = ((Entity)(constraintElement)).childEntities();
                for (; it.hasMoreElements(); ) {
                    Entity child = it.next();
                    if (isConstraintLink(child) && 
                            ((Link)(child)).Destination != null) {
                        return child;
                    }
                }
            }
            return null;
        }
    }
}
