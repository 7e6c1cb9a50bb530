/*
 * Abstract base for a constraint on one template parameter as it appears in source, with a nested
 * abstract base for the single items of such a constraint. Subclasses supply the constrained
 * parameter's name and the item sequence, and for items their kind, implements flag and referenced
 * element. This class turns those into SciTemplateParameterConstraint, SciTemplateConstraintItem
 * and SciReference answers, and the lower-camel-case interface family forwards to them. The owning
 * template is found from Owner, through a class part's corresponding class when needed.
 */
using System;
using com.elrevia.tg.sci;
using Elrevia.SCI.Impl.JSciEnum;
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.SCI.Impl.Common.Source {

    public abstract class AbstractTemplateParametersConstraint :
        SourceLightObject, SciTemplateParameterConstraint, com.elrevia.tg.sci.SciTemplateConstraint {

        protected AbstractTemplateParametersConstraint(SourceFile file, SourceObjectBase owner) :
            base(file, owner) { }

        protected abstract string GetName();

        protected abstract IEnumerable GetConstraintsItems();

        /// <summary>
        /// A constraint written inside a class part belongs to the whole class, so the part's
        /// CorrespondingClass is used; any other owner must itself be a SciTemplate, or the cast
        /// throws InvalidCastException.
        /// </summary>
        private SciTemplate GetOwner() {
            if (Owner is SciClassPart) {
                return (SciTemplate)((SciClassPart)Owner).CorrespondingClass;
            } else {
                return (SciTemplate)Owner;
            }
        }
        
        #region implements interface SciTemplateParameterConstraint

        SciTemplateNonSpecializedParameter SciTemplateParameterConstraint.TemplateParameter {
            get {
                // Linear search of the owner's parameters by exact, case-sensitive name; e.g. a
                // constraint on "T" in a template with parameters K and T returns the second.
                // Returns null when no parameter has that name.
                string paramName = GetName();
                SciTemplate owner = GetOwner();                
                foreach (SciTemplateNonSpecializedParameter tp in owner.TemplateParameterList.Parameters) {
                    if (tp.Name.Equals(paramName)) {
                        return tp;
                    }
                }
                return null;
            }
        }

        string SciTemplateParameterConstraint.TemplateParameterName {
            get { return GetName(); }
        }

        IEnumerable SciTemplateParameterConstraint.ConstraintItems {
            get { return GetConstraintsItems(); }
        }

        SciTemplate SciTemplateParameterConstraint.Owner {
            get { return GetOwner(); }
        }

        #endregion

        /// <summary>
        /// Gives the forwarding methods below access to the explicit interface members.
        /// </summary>
        private SciTemplateParameterConstraint AsSciTemplateParameterConstraint {
            get { return this; }
        }

        #region implements JSci interface SciTemplateConstraint
        
        com.elrevia.tg.sci.enums.SciTemplateConstraintItemEnumeration com.elrevia.tg.sci.SciTemplateConstraint.getConstraintItems() {
            // The item sequence from the subclass is wrapped in an enumeration adapter for the
            // second interface family.
            return new SciTemplateConstraintItemEnumeration(AsSciTemplateParameterConstraint.ConstraintItems);
        }

        com.elrevia.tg.sci.SciTemplateParameter com.elrevia.tg.sci.SciTemplateConstraint.getTemplateParameter() {
            return (com.elrevia.tg.sci.SciTemplateParameter)AsSciTemplateParameterConstraint.TemplateParameter;
        }

        #endregion

        /// <summary>
        /// Base for one item of a constraint; the item is also a reference to the element it names,
        /// and that reference is read-only: CanSetReferencedElement and CanSetReferenceText return
        /// false.
        /// </summary>
        protected abstract class AbstractTemplateParametersConstraintItem :
            SourceLightObject, SciTemplateConstraintItem, SciReference, com.elrevia.tg.sci.SciReference, com.elrevia.tg.sci.SciTemplateConstraintItem {

            protected AbstractTemplateParametersConstraintItem(SourceFile file, SourceObjectBase owner) :
                base(file, owner) {}

            protected abstract SciTemplateConstraintItemKind GetKind();

            #region implements interface SciTemplateConstraintItem
            SciTemplateConstraintItemKind SciTemplateConstraintItem.Kind {
                get { return GetKind(); }
            }

            protected abstract bool IsImplements();

            bool SciTemplateConstraintItem.IsImplements {
                get { return IsImplements(); }
            }

            protected abstract SciElement GetReferencedElement();

            SciElement SciReference.ReferencedElement {
                get { return GetReferencedElement(); }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            bool SciReference.CanSetReferencedElement(SciElement element) {
                return false;
            }

            string SciReference.ReferenceText {
                get {
                    // Slices the file text from StartOffset up to but not including EndOffset;
                    // e.g. offsets 10 and 16 give six characters. The offsets must lie within
                    // file.Text.
                    SciTextPositions p = GetPositions();
                    return file.Text.Substring(p.StartOffset, p.EndOffset - p.StartOffset);                    
                }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            bool SciReference.CanSetReferenceText(string text) {
                return false;
            }

            SciObject SciReference.Owner {
                // The owner given at construction, normally the constraint holding this item.
                get { return Owner; }
            }
            #endregion

            #region implements JSci interface SciTemplateConstraintItem

            private SciTemplateConstraintItem AsSciTemplateConstraintItem {
                get { return this; }
            }

            private SciReference AsSciReference {
                get { return this; }
            }

            int com.elrevia.tg.sci.SciTemplateConstraintItem.getKind() {
                // The enum is cast to int, so callers of the second family see the numeric values
                // of SciTemplateConstraintItemKind.
                return (int)AsSciTemplateConstraintItem.Kind;
            }

            bool com.elrevia.tg.sci.SciTemplateConstraintItem.isImplements() {
                return AsSciTemplateConstraintItem.IsImplements;
            }

            com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement() {
                return (com.elrevia.tg.sci.SciElement)AsSciReference.ReferencedElement;
            }

            void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element) {
                AsSciReference.ReferencedElement = (SciElement)element;
            }

            bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element) {
                return AsSciReference.CanSetReferencedElement((SciElement)element);
            }

            string com.elrevia.tg.sci.SciReference.getReferenceText() {
                return AsSciReference.ReferenceText;
            }

            void com.elrevia.tg.sci.SciReference.setReferenceText(string text) {
                AsSciReference.ReferenceText = text;
            }

            bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text) {
                return AsSciReference.CanSetReferenceText(text);
            }

            com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner() {
                return (com.elrevia.tg.sci.SciObject)AsSciReference.Owner;
            }

            #endregion
        }
    }
}
