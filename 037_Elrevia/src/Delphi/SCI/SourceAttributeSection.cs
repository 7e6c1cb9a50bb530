/*
 * Presents the attribute blocks of a source object as one attribute section, reading their range
 * and text from the owner's parse node. Positions and GetText do the actual work; the other
 * members return fixed values, so the section cannot be edited through this object.
 */
using System;
using System.Collections.Generic;
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI
{
    internal class SourceAttributeSection : SciAttributeSection, SciObject, SciContainer
    {
        /// <summary>
        /// The owner is used for its parse node, its positions and its source file. Positions also
        /// casts it to SciObject, so it must implement that interface.
        /// </summary>
        private SourceObject Owner_;

        public SourceAttributeSection(SourceObject owner)
        {
            Owner_ = owner;
        }

        public Elrevia.SCI.SciObject Owner
        {
            get { return Owner_; }
        }

        public string TargetSpecifier
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public bool CanSetTargetSpecifier(string value)
        {
            return false;
        }

        public System.Collections.IEnumerable Attributes
        {
            get
            {
                return null;
            }
        }

        public bool ReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The range starts empty at the owner's start offset. If the owner's node is an
        /// AttributableNode with attributes, the range runs from the first attribute's start to the
        /// last attribute's end; for example, attributes at 10–20 and 25–40 give 10–40.
        /// </summary>
        public SciTextPositions Positions
        {
            get
            {
                SciTextPositions o_Pos = ((SciObject)Owner_).Positions;
                SciTextPositions t_ResultPos;
                t_ResultPos.StartOffset = o_Pos.StartOffset;
                // A zero-length range is what callers get when the owner has no attributable node
                // or no attributes.
                t_ResultPos.EndOffset = o_Pos.StartOffset;
                AttributableNode t_AtrNode = Owner_.Node as AttributableNode;
                if (t_AtrNode == null)
                    return t_ResultPos;

                if (t_AtrNode.attributes == null)
                    return t_ResultPos;

                // An attribute list that exists but is empty keeps the zero-length range.
                if (t_AtrNode.attributes.Count > 0)
                {
                    t_ResultPos.StartOffset = t_AtrNode.attributes[0].startLoc;
                    t_ResultPos.EndOffset = t_AtrNode.attributes[t_AtrNode.attributes.Count - 1].endLoc;
                }

                return t_ResultPos;
            }
        }

        public Elrevia.SCI.SciObject Copy()
        {
            return null;
        }

        public SciScope ContainingScope
        {
            get { return null; }
        }

        public SciFile ContainingFile
        {
            get { return null; }
        }

        public bool CanReplace(Elrevia.SCI.SciObject newObj)
        {
            return false;
        }

        public bool CanDelete()
        {
            return false;
        }

        public SciProject SciProject
        {
            get { return null; }
        }

        public Elrevia.SCI.SciObject Replace(Elrevia.SCI.SciObject newObj)
        {
            return null;
        }

        public Elrevia.SCI.SciObject Cut()
        {
            return null;
        }

        public void Delete()
        {

        }

        public bool CanCut()
        {
            return false;
        }

        public SciUserData UserData
        {
            get { return null; }
        }

        public SciProject Project
        {
            get { return null; }
        }

        /// <summary>
        /// Joins the source text of each attribute node in list order and adds no separators, so
        /// any text between the nodes is not included. The result is an empty string when the owner
        /// has no attributable node or no attribute list.
        /// </summary>
        public string GetText()
        {
            AttributableNode t_AtrNode = Owner_.Node as AttributableNode;
            if (t_AtrNode == null)
                return String.Empty;

            if (t_AtrNode.attributes == null)
                return String.Empty;

            string t_Result = String.Empty;
            foreach (Node attrSect in t_AtrNode.attributes)
                t_Result += Owner_.GetSourceFile().TextFor(attrSect);

            return t_Result;
        }

        public string Text
        {
            // Text and GetText give the same result, read again from the file on every call.
            get { return this.GetText(); }
        }

        public string Language
        {
            get { return null; }
        }

        public bool CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
        {
            return false;
        }

        public Elrevia.SCI.SciObject Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
        {
            return null;
        }

        public System.Collections.IEnumerable Objects
        {
            get { return null; }
        }
    }
}
