/*
 * Wraps a plain string so it can be passed where a SciReference is expected. The reference text,
 * plain text and string getters all return that string. The referenced element and owner are fixed
 * at construction, and language, read-only state, scope and project are read from the owner. Every
 * editing request is refused: each can* check returns false, and the matching mutators do nothing
 * or return null. Positions span the string itself, from offset 0 to its length.
 */
using System;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util
{
    /// <summary>A class implementing SciReference that represents a given String.
    /// It is up to the creator of this object to ensure that it is only used in a valid context</summary>
    public class StringAsSciReference : SciReference
    {
        /// <summary>
        /// Returned by getString, getReferenceText and getText alike, and its length is the end
        /// offset reported by MyPositions.
        /// </summary>
        private String str;
        private SciElement referencedElement;
        private SciObject owner;
        private SciFile file;

        /// <summary>
        /// The owner must not be null: getLanguage, isReadOnly, getContainingScope and getProject
        /// all call through it.
        /// </summary>
        public StringAsSciReference(String str, SciElement refElt, SciObject owner)
        {
            this.str = str;
            this.referencedElement = refElt;
            this.owner = owner;
            // The containing file is built once, here, so getContainingFile hands back the same
            // object on every call.
            this.file = new MyFile(str, owner);
        }
        
        public virtual String getString()
        {
            return str;
        }
        
        public virtual SciElement getReferencedElement()
        {
            return referencedElement;
        }

        /// <summary>
        /// Does nothing, so the referenced element stays the one given to the constructor;
        /// canSetReferencedElement reports false to match.
        /// </summary>
        public virtual void setReferencedElement(SciElement element)
        {}

        public virtual bool canSetReferencedElement(SciElement element)
        {
            return false;
        }

        public virtual String getReferenceText()
        {
            return str;
        }

        public virtual void setReferenceText(String text)
        {}

        public virtual bool canSetReferenceText(String text)
        {
            return false;
        }

        public virtual SciObject getOwner()
        {
            return owner;
        }

        public virtual String getLanguage()
        {
            return owner.getLanguage();
        }

        public virtual SciFile getContainingFile()
        {
            return file;
        }

        public virtual SciScope getContainingScope()
        {
            // An owner that is itself a scope is returned as is; otherwise the owner's own
            // containing scope is returned.
            if (owner is SciScope)
                return (SciScope)owner;
            else
                return owner.getContainingScope();
        }

        public virtual SciTextPositions getPositions()
        {
            // A new positions object is built on each call, and it reads its offsets through this
            // instance.
            return new MyPositions(this);
        }

        public virtual String getText()
        {
            return str;
        }

        public virtual bool isReadOnly()
        {
            return owner.isReadOnly();
        }

        public virtual SciObject copy()
        {
            // The copy shares the same element and owner objects; the constructor builds a new
            // file object for it.
            return new StringAsSciReference(str, referencedElement, owner);
        }

        public virtual SciObject cut()
        {
            return null;
        }

        public virtual bool canCut()
        {
            return false;
        }

        public virtual void delete()
        {}

        public virtual bool canDelete()
        {
            return false;
        }

        public virtual SciObject replace(SciObject newObject)
        {
            return null;
        }

        public virtual bool canReplace(SciObject newObject)
        {
            return false;
        }

        public virtual void setUserProperty(Object key, Object value)
        {}
        
        public virtual Object getUserProperty(Object key)
        {
            return null;
        }

        public virtual SciProject getProject()
        {
            return owner.getProject();
        }

        public class MyPositions : SciTextPositions
        {
            public virtual int getStartOffset()
            {
                return 0;
            }

            public virtual int getEndOffset()
            {
                // The span covers the whole string, so for "abc" the offsets run from 0 to 3.
                return this.parent.str.Length;
            }

            public virtual int getEndColumn()
            {
                throw new java.lang.RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getEndLine()
            {
                throw new java.lang.RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartColumn()
            {
                throw new java.lang.RuntimeException("The method or operation is not implemented.");
            }

            public virtual int getStartLine()
            {
                throw new java.lang.RuntimeException("The method or operation is not implemented.");
            }
            public MyPositions(StringAsSciReference parent) { this.parent = parent; }
            private StringAsSciReference parent;
        }
    }//the end of StringAsSciReference
}
