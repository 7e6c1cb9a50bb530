using System;
using java.lang;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.searcher.references
{
    /// <summary>
    /// Read-only view of a sub-range of an existing reference. Its text comes from the file at its
    /// own positions, while owner and scope come from the original reference. Every edit operation
    /// is refused or ignored.
    /// </summary>
    public class SplitReference : SciReference
    {
        private SciFile sciFile;
        private SciTextPositions sciTextPositions;
        private SciElement sciElement;
        private SciReference sciReference;

        /// <summary> Constructs a SplitReference from given parameters.
        /// 
        /// </summary>
        /// <param name="file"> sci file containing this reference
        /// </param>
        /// <param name="pos">  sci positions of the reference
        /// </param>
        /// <param name="refElt"> sci element referenced by the reference (may be null)
        /// </param>
        public SplitReference(SciFile file, SciTextPositions pos, SciElement refElt, SciReference originalReference)
        {
            this.sciFile = file;
            this.sciTextPositions = pos;
            // May be null. ToString handles that case, and getReferencedElement returns null for
            // it.
            this.sciElement = refElt;
            // Must not be null. getOwner, getContainingScope and ToString dereference it without
            // checking.
            this.sciReference = originalReference;
        }

        /// <summary> Returns the original unsplit SciReference.
        /// DON'T USE THIS METHOD UNLESS YOU HAVE A VERY STRONG REASON.
        /// DON'T MAKE ASSUMPTIONS BASED ON THE BEHAVIOUR OF THIS METHOD
        /// </summary>
        /// <returns>  SciReference
        /// </returns>
        public virtual SciReference getOriginalReference()
        {
            return sciReference;
        }

        /// <summary> Returns the element referenced by this reference.
        /// </summary>
        /// <returns>  the element referenced  
        /// </returns>
        public virtual SciElement getReferencedElement()
        {
            return sciElement;
        }

        /// <summary> Setting the referenced element is not supported; does nothing.</summary>
        public virtual void setReferencedElement(SciElement element)
        {
        }

        /// <summary> Determines whether this SciReference can be set to reference the given SciElement (always false)</summary>
        public virtual bool canSetReferencedElement(SciElement element)
        {
            return false;
        }

        /// <summary> Returns the reference's text as it appears in the source code.
        /// 
        /// </summary>
        /// <returns>  the reference text  
        /// </returns>
        public virtual System.String getReferenceText()
        {
            System.String text = sciFile.getText();
            // Uses Java substring semantics (start inclusive, end exclusive) on the current file
            // text. If the file has been edited since the positions were taken, the text returned
            // can differ.
            return com.ms.vjsharp.lang.StringImpl.substring(text, sciTextPositions.getStartOffset(), sciTextPositions.getEndOffset());
        }

        /// <summary> Setting the text of this reference is not supported; does nothing.
        /// </summary>
        public virtual void setReferenceText(System.String text)
        {
        }

        /// <summary> Determines whether the text of this reference can be set (always false)</summary>
        public virtual bool canSetReferenceText(System.String text)
        {
            return false;
        }

        /// <summary> Returns the top level owning declaration of the original reference.
        /// 
        /// </summary>
        /// <returns>  the owner of the reference, or <code>null</code> if the reference is
        /// not contained within a <code>SciType</code> or <code>SciCallable</code> or
        /// <code>SciFile</code> hierarchy
        /// 
        /// </returns>
        /// <seealso cref="SciReference.getOwner()">
        /// </seealso>
        public virtual SciObject getOwner()
        {
            // Delegates to the unsplit reference, so the owner reflects the whole original range
            // rather than this fragment.
            return sciReference.getOwner();
        }

        /// <summary> Returns a string representing the source language of this reference.</summary>
        public virtual System.String getLanguage()
        {
            return sciFile.getLanguage();
        }

        public virtual SciFile getContainingFile()
        {
            return sciFile;
        }

        public virtual SciScope getContainingScope()
        {
            return sciReference.getContainingScope();
        }

        public virtual SciTextPositions getPositions()
        {
            return sciTextPositions;
        }

        public virtual System.String getText()
        {
            return getReferenceText();
        }

        //returns true if the containing file is readonly
        public virtual bool isReadOnly()
        {
            return sciFile.isReadOnly();
        }

        // can not copy
        // returns null
        public virtual SciObject copy()
        {
            return null;
        }

        // can not cut
        // returns null
        public virtual SciObject cut()
        {
            return null;
        }

        // determines if the this reference can be Cut or not (always false)
        public virtual bool canCut()
        {
            return false;
        }

        // can not delete
        // do nothing
        public virtual void delete()
        {
        }

        public virtual bool canDelete()
        {
            return false;
        }

        // can not replace
        // returns null
        public virtual SciObject replace(SciObject newObject)
        {
            return null;
        }

        // determines if the this reference can be replaced by newObject (always false)
        public virtual bool canReplace(SciObject newObject)
        {
            return false;
        }

        /// <summary> User specified properties are not stored; does nothing.</summary>
        /// <param name="key">  the key of the user specified property being set
        /// </param>
        /// <param name="value"> the user specified property being set
        /// </param>
        public virtual void setUserProperty(System.Object key, System.Object value)
        {
        }

        /// <summary> User specified properties are not stored.
        /// </summary>
        /// <param name="key">  the key of the user specified property being retrieved
        /// </param>
        /// <returns> always null
        /// </returns>
        public virtual System.Object getUserProperty(System.Object key)
        {
            return null;
        }

        /// <summary> returns the SciProject that this SciObject belongs to.</summary>
        public virtual SciProject getProject()
        {
            return sciFile.getProject();
        }

        public override System.String ToString()
        {
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            sb.append("file = \"").append(sciFile.getQualifiedName()).append("\"\n");
            sb.append("positions = (").append(sciTextPositions.getStartOffset()).append(", ").append(sciTextPositions.getEndOffset()).append(")\n");
            sb.append("refElt = \"").append(sciElement != null ? sciElement.getQualifiedName() : "null").append("\"\n");
            // Reads the original reference's text instead of calling this object's getText.
            sb.append("original = \"").append(sciReference.getReferenceText()).append("\"\n"); // NOTE: no getText to avoid infinite recursion
            return sb.ToString();
        }
    }
}
