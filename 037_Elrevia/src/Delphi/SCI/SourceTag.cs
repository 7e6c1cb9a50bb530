/*
 * Exposes one child element of a tag list's XML document as an SCI tag, with the element name as
 * the tag name and its inner XML as the value. Each name or value access first calls CheckIfAlive,
 * which makes the owning SourceTagList reparse the comment. A reparse of changed text marks all
 * existing tags deleted and builds new ones, so a retired tag then throws. Writes edit the XmlNode
 * and then call UploadXml to write the whole document back into the source comment. File,
 * language, project and scope all come from the tag list's owner element.
 */
using Elrevia.SCI;
using System;
using System.Xml;
using System.IO;

namespace Elrevia.Delphi.SCI
{
    /// <summary>
    /// Summary description for SourceTag
    /// </summary>
    internal class SourceTag : SciTag, SciObject
    {
        XmlNode node;
        SourceTagList taglist;
        SourceFile mainFile;
        SciObject owner;
        /// <summary>
        /// Cleared by MarkDeleted when the tag list rebuilds its tags; once false, every checked
        /// access throws.
        /// </summary>
        bool alive;
        SourceUserData userData;

        public SourceTag(SourceTagList parent, XmlNode node)
        {
            alive = true;
            userData = null;
            taglist = parent;
            this.node = node;
            // The file and owner are read from parent.owner here, so it must be set before tags
            // are created.
            mainFile = parent.owner.File;
            owner = parent.owner;
        }

        void CheckIfAlive()
        {
            taglist.ReloadXml();
            // The reload runs before the check, so a change in the file text since the last read
            // retires this tag before it is used.
            if (!alive) throw new Exception("operation performed on deleted SciTag");
        }
        internal void MarkDeleted()
        {
            alive = false;
        }

        internal XmlNode Node
        {
            get
            {
                return node;
            }
            set
            {
                node = value;
            }
        }

        SciObject SciObject.Copy()
        {
            return null;
        }

        bool SciObject.CanCut()
        {
            return false;
        }

        SciObject SciObject.Cut()
        {
            return null;
        }

        bool SciObject.CanDelete()
        {
            return true;
        }

        void SciObject.Delete()
        {
            CheckIfAlive();
            // The node leaves the XML tree and the tag list before the upload, so the rewritten
            // comment no longer contains it.
            XmlNode temp = Node.ParentNode;
            temp.RemoveChild(Node);
            taglist.RemoveTag(this);
            taglist.UploadXml();
        }

        bool SciObject.CanReplace(SciObject newObj)
        {
            return false;
        }

        SciObject SciObject.Replace(SciObject newObj)
        {
            return null;
        }

        SciFile SciObject.ContainingFile
        {
            get
            {
                return mainFile;
            }
        }

        string SciObject.Language
        {
            get
            {
                return mainFile.Language;
            }
        }

        SciScope SciObject.ContainingScope
        {
            get
            {
                // An owner that is itself a scope is returned directly; otherwise the owner's
                // containing scope is used.
                if (owner is SciScope) return (SciScope)owner;
                return owner.ContainingScope;
            }
        }

        string SciObject.GetText()
        {
            SciTextPositions pos = Positions;
            string str = mainFile.Text;
            // Slices the file text between the start and end offsets reported by Positions.
            string newstr = str.Substring(pos.StartOffset, pos.EndOffset - pos.StartOffset);
            return newstr;
        }

        internal string Text
        {
            get
            {
                return (this as SciObject).GetText();
            }
        }

        SciTextPositions SciObject.Positions
        {
            get
            {
                return Positions;
            }
        }
        internal SciTextPositions Positions
        {
            get
            {
                return new SciTextPositions();
            }
        }

        SciProject SciObject.Project
        {
            get
            {
                return (mainFile as SciObject).Project;
            }
        }

        internal SciProject SciProject
        {
            get
            {
                return (mainFile as SciObject).Project;
            }
        }

        bool SciObject.ReadOnly
        {
            get
            {
                return false;
            }
        }

        SciUserData SciObject.UserData
        {
            get
            {
                // Created on first request and then kept for this tag.
                if (userData == null)
                {
                    userData = new SourceUserData();
                }
                return userData;
            }
        }

        /// <summary>A tag's whole text; it changes through its name and value.</summary>
        string SciTag.FullText
        {
            get { return ((SciObject) this).GetText(); }
            set { throw new NotSupportedException("set the tag's name and value"); }
        }

        bool SciTag.CanSetFullText(string value) { return false; }

        string SciTag.Name
        {
            get
            {
                CheckIfAlive();
                return Node.Name;
            }
            set
            {
                CheckIfAlive();
                string temp = Node.InnerXml;
                XmlNode parent = Node.ParentNode;
                // An XML element cannot be renamed in place. A new element with the new name is
                // created in the document from ReloadXml, the old attributes are cloned onto it,
                // and it replaces the old node. The saved inner XML is restored before the upload.
                XmlNode newnode = taglist.ReloadXml().CreateElement(value);
                if (Node.Attributes != null)
                {
                    foreach (XmlAttribute attr in Node.Attributes)
                    {
                        newnode.Attributes.Append((XmlAttribute)attr.Clone());
                    }
                }
                parent.ReplaceChild(newnode, Node);
                Node = newnode;
                Node.InnerXml = temp;
                taglist.UploadXml();
            }
        }

        bool SciTag.CanSetName(string name)
        {
            // Accepts only letters and digits; an empty name passes because the loop never runs.
            for (int i = 0; i < name.Length; i++)
            {
                if (!Char.IsLetterOrDigit(name, i))
                {
                    return false;
                }
            }
            return true;
        }

        string SciTag.Value
        {
            get
            {
                CheckIfAlive();
                return Node.InnerXml;
            }
            set
            {
                CheckIfAlive();
                // The value is assigned as raw inner XML, so markup in it becomes child nodes, and
                // malformed markup makes the XmlNode setter throw before anything is uploaded.
                Node.InnerXml = value;
                taglist.UploadXml();
            }

        }

        bool SciTag.CanSetValue(string name)
        {
            // Applies the same letters-and-digits rule as CanSetName to the proposed value, so a
            // value with spaces or markup is refused.
            for (int i = 0; i < name.Length; i++)
            {
                if (!Char.IsLetterOrDigit(name, i))
                {
                    return false;
                }
            }
            return true;
        }

        SciReference SciTag.ValueAsReference
        {
            get
            {
                return null;
            }
        }

        SciTag Tag
        {
            get
            {
                return (this as SciTag);
            }
        }
    }
}
