/*
 * Merges the constraints on one template parameter that come from several parts of a template into
 * one constraint object. The parameter name is read from the first part, and TemplateParameter
 * looks it up in the owning template's parameter list. ConstraintItems is built once, on first
 * access, by walking every item of every part and grouping matching items into one nested
 * splitable item each; an item's answers come from its first part. Matching means the same kind
 * and, for template-parameter items, an equal referenced element. The lower-camel-case interface
 * family is forwarded through the typed interface view.
 */
using System;
using System.Collections.Generic;
using com.elrevia.tg.sci;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Common.NonSource;

namespace Elrevia.SCI.Impl.Common.Source {
    internal class SplitableTemplateParameterConstraint :
        SplitableObject<SciTemplateParameterConstraint, SciTemplate>, SciTemplateParameterConstraint,
        com.elrevia.tg.sci.SciTemplateConstraint {

        /// <summary>
        /// Null until ConstraintItems is first read; parts added after that are not reflected in
        /// the cached grouping.
        /// </summary>
        private List<SplitableTemplateParametersConstraintItem> constraintsItems;

        internal SplitableTemplateParameterConstraint(SciTemplate owner)
            : base(owner) {
        }
        

        #region impl SciTemplateParameterConstraint interface
        
        SciTemplateNonSpecializedParameter SciTemplateParameterConstraint.TemplateParameter {
            get {
                // With no parts, parts[0] throws ArgumentOutOfRangeException.
                string name = parts[0].TemplateParameterName;
                foreach (SciTemplateNonSpecializedParameter p in owner.TemplateParameterList.Parameters) {
                    if (p.Name.Equals(name)) {
                        return p;
                    }
                }
                return null;
            }
        }

        string SciTemplateParameterConstraint.TemplateParameterName {
            get { return parts[0].TemplateParameterName; }
        }

        System.Collections.IEnumerable SciTemplateParameterConstraint.ConstraintItems {
            get {
                // Example: part A has items [kind K, TemplateParameter referring to U] and part B
                // has [kind K, TemplateParameter referring to V]. The result is three merged
                // items: K with two parts, and U and V with one part each.
                if (constraintsItems == null) {
                    constraintsItems = new List<SplitableTemplateParametersConstraintItem>();
                    foreach (SciTemplateParameterConstraint ctr in parts) {
                        foreach (SciTemplateConstraintItem ci in ctr.ConstraintItems) {
                            SplitableTemplateParametersConstraintItem spltci = Find(ci, constraintsItems);
                            if (spltci == null) {
                                spltci = new SplitableTemplateParametersConstraintItem(this);
                                constraintsItems.Add(spltci);
                            }
                            spltci.AddPart(ci);
                        }
                    }
                }
                return constraintsItems;
            }
        }

        /// <summary>
        /// Returns the first merged item of the same kind; for template-parameter items the
        /// referenced elements must also be equal. Items of any other kind merge with the first
        /// item of their kind whatever their text.
        /// </summary>
        private SplitableTemplateParametersConstraintItem Find(SciTemplateConstraintItem tci,
            List<SplitableTemplateParametersConstraintItem> where) {

            SciElement tciRef = null;
            if (tci.Kind == SciTemplateConstraintItemKind.TemplateParameter) {
                tciRef = ((SciReference)tci).ReferencedElement;
                // A template-parameter item whose reference resolves to null never matches, so
                // each one gets a merged item of its own.
                if (tciRef == null) {
                    return null;
                }
            }
            foreach (SplitableTemplateParametersConstraintItem item in where) {
                SciTemplateConstraintItem it = item;
                if (it.Kind == tci.Kind) {
                    if (tci.Kind == SciTemplateConstraintItemKind.TemplateParameter) {
                        SciElement e = ((SciReference)it).ReferencedElement;
                        // tciRef is non-null here because of the early return above; a null e
                        // makes Equals false and the search goes on.
                        if (!tciRef.Equals(e)) {
                            continue;
                        }
                    }
                    return item;
                }
            }
            return null;
        }

        SciTemplate SciTemplateParameterConstraint.Owner {
            get { return owner; }
        }


        #endregion

        private SciTemplateParameterConstraint AsSciTemplateParameterConstraint {
            get { return this; }
        }

        #region implements JSci interface SciTemplateConstraint

        com.elrevia.tg.sci.enums.SciTemplateConstraintItemEnumeration com.elrevia.tg.sci.SciTemplateConstraint.getConstraintItems()
        {
            return new Elrevia.SCI.Impl.JSciEnum.SciTemplateConstraintItemEnumeration(AsSciTemplateParameterConstraint.ConstraintItems);
        }

        com.elrevia.tg.sci.SciTemplateParameter com.elrevia.tg.sci.SciTemplateConstraint.getTemplateParameter()
        {
            return (com.elrevia.tg.sci.SciTemplateParameter)AsSciTemplateParameterConstraint.TemplateParameter;
        }

        #endregion

        /// <summary>
        /// One merged constraint item whose owner is the merged constraint. Kind, IsImplements and
        /// ReferencedElement come from the first part, while ReferenceText returns null rather than
        /// any part's text.
        /// </summary>
        private class SplitableTemplateParametersConstraintItem :
            SplitableObject<SciTemplateConstraintItem, SciTemplateParameterConstraint>, SciTemplateConstraintItem, SciReference, com.elrevia.tg.sci.SciReference, com.elrevia.tg.sci.SciTemplateConstraintItem {

            internal SplitableTemplateParametersConstraintItem(SciTemplateParameterConstraint owner)
                : base(owner) { }

            #region impl SciTemplateConstraintItem interface

            SciTemplateConstraintItemKind SciTemplateConstraintItem.Kind {
                get { return parts[0].Kind; }
            }

            bool SciTemplateConstraintItem.IsImplements {
                get { return parts[0].IsImplements; }
            }

            SciElement SciReference.ReferencedElement {
                get {
                    // The first part must also implement SciReference, or the cast throws
                    // InvalidCastException.
                    return ((SciReference)parts[0]).ReferencedElement;
                }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            bool SciReference.CanSetReferencedElement(SciElement element) {
                return false;
            }

            string SciReference.ReferenceText {
                get {
                    return null;
                }
                set { throw new Exception("The method or operation is not implemented."); }
            }

            bool SciReference.CanSetReferenceText(string text) {
                return false;
            }

            SciObject SciReference.Owner {
                // The merged constraint passed at construction, not the owner of any single part.
                get { return owner; }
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
                // The enum is cast to int for the second interface family.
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
