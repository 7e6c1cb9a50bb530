/*
 * Represents a Delphi property declaration as an editable source element and keeps its read and
 * write accessor members (getter or setter methods, or fields) in step with it. Each edit opens a
 * file updater, looks up the element's parsed PropertyNode and rewrites the file text through that
 * updater. Deleting, renaming, copying and changing the type or index parameters are carried over
 * to the members the accessors refer to. The internal flag fields, read on the source property
 * during a paste, steer which accessor members are copied or created.
 */
using Elrevia.Delphi;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using System;
using System.Collections;
using System.Collections.Generic;
namespace Elrevia.SCI.Impl.Delphi
{
    [Serializable]
    internal sealed class DelphiProperty : SourceIndexer, IHasAssociatedTypes
    {
        /// <summary>
        /// When true on the copy source, PasteAccessors creates a stub accessor method even if an
        /// accessor sits in a parent implementation or both files are generic platform files.
        /// </summary>
        internal bool forcePaste = false;
        /// <summary>
        /// On the copy source, stops a getter stub from being created when the referenced member
        /// could not be pasted as is; the same applies to skipSetter for setters.
        /// </summary>
        internal bool skipGetter = false;
        internal bool skipSetter = false;
        /// <summary>
        /// Gates whether accessor members follow the property on delete, rename and paste; when
        /// false, PasteAccessors returns right after setting accessorsPasted.
        /// </summary>
        internal bool copyAccessors = true;
        /// <summary>
        /// AdjustAccessors does nothing while this is false; PasteAccessors sets it to true.
        /// </summary>
        internal bool accessorsPasted = true;

        public DelphiProperty(SourceFile file, SourceObject owner)
            : base(SciElementKind.Property, file, owner)
        {
        }

        public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner)
        {
            DelphiProperty clone = new DelphiProperty(file, owner);
            base.CloneTo(clone);
            return clone;
        }

        /// <summary>
        /// A property without index parameters is identified by its name alone, while an indexed
        /// property uses the base signature built from its parameter list.
        /// </summary>
        protected override string GetSignature()
        {
            if (ParameterList.Count == 0)
                return GetName();

            return base.GetSignature();
        }

        /// <summary>
        /// Besides the base references, a full visit also walks the expressions in the stored,
        /// default and index specifiers; any the factory cannot turn into an expression is skipped.
        /// </summary>
        protected override void Visit(SciReferenceVisitor visitor, bool inDelarationsOnly)
        {
            base.Visit(visitor, inDelarationsOnly);
            if (!inDelarationsOnly)
            {
                foreach (Node node in GetSpecifiers())
                {
                    SciExpression expr = (SciExpression)ElementFactory.CreateExpression(node, file, this);
                    if (expr != null)
                        expr.VisitReferences(visitor);
                }
            }
        }

        /// <summary>
        /// Returns an empty list when the node is not a PropertyNode or has no specifiers;
        /// otherwise it returns the stored, default and index expressions that are present, in that
        /// order.
        /// </summary>
        private System.Collections.IEnumerable GetSpecifiers()
        {
            ArrayList specifiers = new ArrayList();

            using (IFileUpdater fu = file.GetUpdater())
            {

                PropertyNode node = NewParserHelper.Convert(fu.Get(this)) as PropertyNode;
                if ((node != null) && (node.specifiers != null))
                {
                    if (node.specifiers.storedExpression != null)
                        specifiers.Add(node.specifiers.storedExpression);
                    if (node.specifiers.defaultExpression != null)
                        specifiers.Add(node.specifiers.defaultExpression);
                    if (node.specifiers.indexExpression != null)
                        specifiers.Add(node.specifiers.indexExpression);
                }
            }
            return specifiers;
        }

        protected override void doDelete()
        {
            using (IFileUpdater fu = file.GetUpdater())
            {
                Node npc = NewParserHelper.Convert(fu.Get(this));
                PropertyNode tnpc = (PropertyNode)npc;
                NewNodeHelper.DeleteNode(tnpc, fu);
            }
        }

        /// <summary>
        /// Referenced members are gathered before the property is removed and deleted after it.
        /// Getter and setter may refer to the same member, so a member already marked Deleted is
        /// skipped.
        /// </summary>
        protected override void Delete()
        {
            ArrayList refs = new ArrayList();
            if (copyAccessors)
            {
                foreach (DelphiAccessor accessor in accessors)
                {
                    SciMember accessorRef = ((DelphiAccessor)accessor).GetReferencedMember();
                    if (accessorRef != null)
                    {
                        refs.Add(accessorRef);
                    }
                }
            }
            base.Delete();
            foreach (SciMember sciRg in refs)
            {
                if(!sciRg.Deleted)
                    sciRg.Delete();
            }
        }

        public override string GetTextToPaste(SciElementKind destContainerkind)
        {
            return base.GetTextToPaste(destContainerkind);
        }

        /// <summary>
        /// The base copy is taken first, then the copy pastes its accessor members, using this
        /// property as the source.
        /// </summary>
        protected override SourceElement CopyElement()
        {
            DelphiProperty src = (DelphiProperty)base.CopyElement();
            src.PasteAccessors(this);
            return src;
        }

        /// <summary>
        /// Builds the declaration of a missing accessor method. For example, a property "Items[i:
        /// Integer]: string" with reference text "GetItems" gives "function GetItems(i: Integer) :
        /// string;", and with "SetItems" gives "procedure SetItems(i: Integer; val : string);".
        /// Returns null when the reference name or the resolved type text is empty, and an empty
        /// string for other accessor kinds.
        /// </summary>
        private string GetNewMemberText(DelphiAccessor acc)
        {
            SciDelphiHelper helper = ((SciDelphiHelper)((SciProject)file.project).GetLanguageHelper());
            string name = acc.ReferenceText;
            string typeText = helper.GetQualifiedTypeText((SciType)type, null);
            if (name.Length == 0 || typeText == null || typeText.Length == 0)
                return null;
            // Null means the property has no index parameters; the count check also clears the
            // text when the parameter list is empty.
            string param = GetParametersText();
            if (param == null || ParameterList.Count == 0)
                param = string.Empty;
            switch (acc.Kind)
            {
                case SciElementKind.Property_Get:
                    if (param.Length > 0)
                        param = "(" + param + ")";
                    return ("function " + name + param + " : " + typeText + ";");
                case SciElementKind.Property_Set:
                    if (param.Length > 0)
                        param += "; ";
                    return ("procedure " + name + "(" + param + "val : " + typeText + ");");
            }
            return string.Empty;
        }

        /// <summary>
        /// Pairs the source accessors with this property's accessors by position, advancing both in
        /// step. For each source accessor, the member it refers to is reused if it was already
        /// pasted, or pasted into the destination class if allowed, or else replaced by a newly
        /// generated protected method unless a skip rule applies. The matching destination accessor
        /// is then pointed at the pasted member's name.
        /// </summary>
        internal void PasteAccessors(DelphiProperty src)
        {
            accessorsPasted = true;
            if (!src.copyAccessors)
                return;

            IEnumerator destIter = accessors.GetEnumerator();
            bool destOk = destIter.MoveNext();
            // Keyed by the source member's signature, so a field or method shared by getter and
            // setter is pasted only once and both accessors refer to the same copy.
            Hashtable memberBind = new Hashtable();
            SciClass destClass = GetContainingClass();
            foreach (DelphiAccessor srcAcc in src.accessors)
            {
                SciMember srcM = srcAcc.GetReferencedMember();
                // Null once the destination has fewer accessors than the source; pasting still
                // happens, but no reference text is updated.
                DelphiAccessor destAcc = destOk ? (DelphiAccessor)destIter.Current : null;
                SciMember pasted = null;
                if (srcM != null && memberBind.ContainsKey(srcM.Signature))
                {
                    pasted = (SciMember)memberBind[srcM.Signature];
                }
                else
                {
                    if (srcM != null && destClass.CanPaste(srcM, this, true))
                    {
                        pasted = (SciMember)destClass.Paste(srcM, this, true);
                    }
                    else
                    {
                        string memberText = GetNewMemberText(srcAcc);
                        if ((srcAcc.Kind == SciElementKind.Property_Get && src.skipGetter) || (srcAcc.Kind == SciElementKind.Property_Set && src.skipSetter))
                            memberText = null;
                        else if (!src.forcePaste)
                        {
                            // Unless forcePaste is set, no stub is made when either accessor is in
                            // a parent implementation or both files use the generic platform file
                            // type.
                            if (srcAcc.inParentImplementation() || (destAcc != null && destAcc.inParentImplementation()) || ((src.file.platformFile is DelphiGenericFactory.PlatformFileImpl) && (file.platformFile is DelphiGenericFactory.PlatformFileImpl)))
                                memberText = null;
                        }
                        if (memberText != null)
                        {
                            SciMethod newMethod = (SciMethod)file.project.GetGenericFactory().NewMember(memberText, destClass);
                            newMethod.SciProperties[SciProperty.PROTECTED] = true;
                            pasted = (SciMember)destClass.Paste(newMethod, this, true);
                        }
                        else
                            pasted = null;
                    }
                    if (pasted != null)
                    {
                        if (pasted is SciMethod)
                        {
                            // A pasted method is renamed to Get or Set plus the property name, so
                            // a getter of property Count becomes GetCount. The comparison ignores
                            // case, so a method already named getcount keeps its name, and the
                            // rename happens only if CanSetName allows it.
                            string name = (srcAcc.Kind == SciElementKind.Property_Get ? "Get" : "Set")+GetName();
                            if ((string.Compare(name, pasted.Name, true) != 0) && pasted.CanSetName(name))
                                pasted.Name = name;
                        }
                        // With no referenced source member, the pasted member's own signature is
                        // used as the key.
                        memberBind[srcM!=null? srcM.Signature:pasted.Signature] = pasted;
                    }
                }

                // If nothing was pasted, the destination accessor keeps its old reference text.
                if ((destAcc != null) && (pasted != null))
                    destAcc.ReferenceText = pasted.Name;

                destOk = destIter.MoveNext();
            }
        }

        /// <summary>
        /// Before the base rename, each accessor method is renamed to Get or Set plus the new name,
        /// and the accessor's reference text is updated to match. Renaming Count to Size turns
        /// GetCount into GetSize. Field accessors, and methods whose names already match ignoring
        /// case, are left alone.
        /// </summary>
        protected override void doSetName(string name, string oldQN)
        {
            if (copyAccessors)
            {
                foreach (DelphiAccessor accessor in accessors)
                {
                    SciMember accessorRef = ((DelphiAccessor)accessor).GetReferencedMember();
                    if (accessorRef is SciMethod)
                    {
                        string accName = (accessor.Kind == SciElementKind.Property_Get ? "Get" : "Set") + name;
                        if ((String.Compare(accName, accessorRef.Name, true) != 0) && accessorRef.CanSetName(accName))
                        {
                            accessorRef.Name = accName;
                            accessor.ReferenceText = accessorRef.Name;
                        }
                    }
                }
            }
            base.doSetName(name, oldQN);
        }

        /// <summary>
        /// An invalid identifier is rejected. A change of case only is accepted right away, before
        /// the name-safety check against the owner. Any other name must pass that check under the
        /// Delphi name comparer and then the base rules.
        /// </summary>
        protected override bool CanSetName(string newName)
        {
            if (!NewParserHelper.IsValidId(newName))
                return false;
            if ((String.Compare(newName, GetName(), true) == 0) && (!newName.Equals(GetName())))
                return true;
            if (!SourceUtil.IsSafeName(newName, Owner, DelphiProject.GetNameComparer()))
                return false;
            return base.CanSetName(newName);
        }

        /// <summary>
        /// The container must be a class part; the property is transformed against the class that
        /// part corresponds to before the base collision handling runs.
        /// </summary>
        public override void resolveColision(SciScope container)
        {
            DelphiMemberTransformer.Transform(this, ((SciClassPart)container).CorrespondingClass);
            base.resolveColision(container);
        }

        protected override SciPropertiesAsFlags GetReadible()
        {
            return SourceProperties.READONLY_PROPERTIES;
        }

        protected override SciPropertiesAsFlags GetWritable()
        {
            return SourceProperties.WRITABLE_PROPERTIES;
        }

        /// <summary>
        /// Members of an interface cannot take visibility properties; doCanClearProperty below
        /// applies the same rule to clearing.
        /// </summary>
        protected override bool doCanSetProperty(SciProperty p)
        {
            if(GetContainingClass().Kind == SciElementKind.Interface && SourceProperties.isVisibilityProperty(p))
                return false;
            return true;
        }

        protected override bool doCanClearProperty(SciProperty p)
        {
            if (GetContainingClass().Kind == SciElementKind.Interface && SourceProperties.isVisibilityProperty(p))
                return false;
            return true;
        }

        /// <summary>
        /// Returns the start offset of the earliest property in the member's class whose accessor
        /// refers to the member. If properties at offsets 120 and 80 both refer to it, the result
        /// is 80. Returns 0 when none does or when there is no containing class.
        /// </summary>
        internal static int GetRelatedPropertyPosition(SciMember member)
        {
            int pos = int.MaxValue;
            SciClass container = member.ContainingClass;
            if (container != null)
            {
                foreach (SciMember m in container.Members)
                {
                    if (m.Kind == SciElementKind.Property)
                    {
                        DelphiProperty p = (DelphiProperty)m;
                        foreach (SciAccessor accessor in p.accessors)
                        {
                            if (((DelphiAccessor)accessor).GetReferencedMember() == member)
                            {
                                pos = Math.Min(pos, m.Positions.StartOffset);
                            }
                        }
                    }
                }
            }
            return pos == int.MaxValue?0:pos;
        }

        /// <summary>
        /// Returns the largest end offset among the referenced accessor members, or 0 when none
        /// resolves.
        /// </summary>
        private int GetLatestAccessorMemberPos()
        {
            int pos = 0;
            foreach (SciAccessor accessor in accessors)
            {
                SciMember accessorRef = ((DelphiAccessor)accessor).GetReferencedMember();
                if (accessorRef != null)
                {
                    pos = Math.Max(pos, accessorRef.Positions.EndOffset);
                }
            }
            return pos;
        }

        protected override void SetProperty(SciProperty p, bool value)
        {
            base.SetProperty(p, value);
            // The Generated flag is copied to every resolved accessor member, so generated
            // accessors are marked along with their property.
            if (p == SciProperty.Generated)
            {
                foreach (SciAccessor accessor in accessors)
                {
                    SciMember accessorRef = ((DelphiAccessor)accessor).GetReferencedMember();
                    if (accessorRef != null)
                        accessorRef.SciProperties[SciProperty.Generated] = accessorRef.SciProperties[p] = value;
                }
            }
        }

        /// <summary>
        /// DelphiStatic is applied as private visibility; the listed visibility-like flags go to
        /// SetMemberVisibility as given; Generated is written into the node. Other flags change no
        /// text.
        /// </summary>
        protected override void doSetProperty(SciProperty p)
        {
            using (IFileUpdater fu = file.GetUpdater())
            {
                INode node = fu.Get(this);
                SciProperty cmd = p;
                switch (cmd)
                {
                    case SciProperty.DelphiStatic:
                        {
                            NewNodeHelper.SetMemberVisibility(this, SciProperty.PRIVATE);
                        }
    
                        break;
                    case SciProperty.PRIVATE:
                    case SciProperty.PROTECTED:
                    case SciProperty.PUBLIC:
                    case SciProperty.STATIC:
                    case SciProperty.Strict:
                    case SciProperty.Published:
                    case SciProperty.MethOverload:
                        {
                            NewNodeHelper.SetMemberVisibility(this, p);
                        }
                        break;
                    case SciProperty.Generated:
                        {
                            NewNodeHelper.InsertProperty((NamedNode)node, p, file.project.Helper, fu);
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// Clearing any visibility-like flag resets the property to private; clearing Generated
        /// removes it from the node.
        /// </summary>
        public override void doClearProperty(SciProperty p)
        {
            using (IFileUpdater fu = file.GetUpdater())
            {
                INode node = fu.Get(this);
                SciProperty cmd = p;
                switch (cmd)
                {
                    case SciProperty.PRIVATE:
                    case SciProperty.PROTECTED:
                    case SciProperty.PUBLIC:
                    case SciProperty.STATIC:
                    case SciProperty.Strict:
                    case SciProperty.Published:
                        {
                            NewNodeHelper.SetMemberVisibility(this, SciProperty.PRIVATE);
                        }
                        break;
                    case SciProperty.Generated:
                        {
                            NewNodeHelper.ClearProperty((NamedNode)node, p, fu);
                        }
                        break;
                }
            }
        }

        internal String GetParametersSignature()
        {
            return ParameterList.GetParametersSignature();
        }

        /// <summary>
        /// Returns the trimmed text between the index brackets. For "[Index: Integer]", startLoc is
        /// at '[' and endLoc just past ']', so the substring from startLoc + 1 with length endLoc -
        /// startLoc - 2 is "Index: Integer". Returns null when there is no parameter node, its kind
        /// is Unknown, or its span is shorter than two characters.
        /// </summary>
        private string GetParametersText()
        {
            using(IFileUpdater fu = file.GetUpdater())
            {
                PropertyNode propertyNode = (PropertyNode)NewParserHelper.Convert(fu.Get(this));
                if ((propertyNode.arrayParameters != null) && (propertyNode.arrayParameters.kind != Node.Kind.Unknown))
                {
                    if (propertyNode.arrayParameters.startLoc < propertyNode.arrayParameters.endLoc - 1)
                    {
                        return fu.FileText.Substring(propertyNode.arrayParameters.startLoc + 1, propertyNode.arrayParameters.endLoc - propertyNode.arrayParameters.startLoc - 2).Trim();
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// Whitespace-only text counts as null, which removes existing brackets. Existing brackets
        /// are replaced with "[text]" only when their kind is known; when there are no brackets,
        /// new ones are inserted right after the name, and only for non-empty text.
        /// </summary>
        private void SetParametersText(string text, IFileUpdater fu)
        {
            if (text != null && text.Trim().Length == 0)
                text = null;
            PropertyNode propertyNode = (PropertyNode)NewParserHelper.Convert(fu.Get(this));
            if (propertyNode.arrayParameters != null)
            {
                if (propertyNode.arrayParameters.kind != Node.Kind.Unknown)
                {
                    fu.Replace(propertyNode.arrayParameters.startLoc, propertyNode.arrayParameters.endLoc, text != null? "[" + text + "]" : string.Empty); 
                }
            }
            else
            {
                if (text != null && text.Length != 0)
                {
                    fu.Replace(propertyNode.name.endLoc, propertyNode.name.endLoc, "[" + text + "]");
                }
            }
        }

        /// <summary>
        /// Creates a new wrapper on every access, so no parameter list state is kept on the
        /// property.
        /// </summary>
        protected sealed override SourceIndexer.SourceParameterList ParameterList
        {
            get
            {                               
                return new DelphiSourceParameterList(this);
            }
        }

        /// <summary>
        /// The binding maps each accessor member to its accessor, as captured by BeforeTypeChange.
        /// A getter gets the new text as its parameter list. A setter keeps its last value
        /// parameter at the end: "i: Integer" with "val : string" becomes "i: Integer; val :
        /// string", and empty new text leaves only the value parameter.
        /// </summary>
        internal void AdjustAccessorsParameters(Hashtable binding, string newText)
        {
            foreach (SourceMember member in binding.Keys)
            {
                DelphiAccessor acc = (DelphiAccessor)binding[member];
                bool set = acc.Kind == SciElementKind.Property_Set;
                string pText;
                if (set)
                {
                    object o = AlgUtil.Last(((SciMethod)member).ParameterList.Parameters);
                    string t = ((SciParameter)o).GetText();
                    if (newText.Length == 0)
                        pText = t;
                    else
                        pText = newText + "; " + t;
                }
                else
                    pText = newText;

                ((SciMethod)member).ParameterList.Text = pText;
            }
        }

        /// <summary>
        /// Applies the new type to the setter's last parameter, the getter's return type (null
        /// becomes empty) or a field's type.
        /// </summary>
        private static void AdjustParametersAndType(SciMember refmember, string type, bool set_accessor)
        {
            if (refmember is SciMethod)
            {
                if (set_accessor)
                {
                    object o = AlgUtil.Last(((SciMethod)refmember).ParameterList.Parameters);
                    ((SciParameter)o).Type.SetText(type);
                }
                else
                    ((SciMethod)refmember).ReturnType.SetText((type != null ? type : string.Empty));
            }
            else if (refmember is SciField)
            {
                ((SciField)refmember).Type.SetText(type);
            }
        }

        /// <summary>
        /// Applies a property type change to every member in the binding captured before the
        /// change.
        /// </summary>
        private void AdjustAccessors(Hashtable binding, string newText)
        {
            if (!accessorsPasted)
                return;
            string tText = newText;
            foreach (SourceMember member in binding.Keys)
            {
                DelphiAccessor acc = (DelphiAccessor)binding[member];
                bool set = acc.Kind == SciElementKind.Property_Set;
                AdjustParametersAndType(member, tText, set);
            }
        }
        #region IHasAssociatedTypes Members
        /// <summary>
        /// Captures the resolved accessor members before an edit, each mapped to the first accessor
        /// that refers to it. The later adjust steps then work on the members that were bound
        /// before the text changed.
        /// </summary>
        object IHasAssociatedTypes.BeforeTypeChange()
        {
            Hashtable members = new Hashtable(2);
            foreach (DelphiAccessor acc in accessors)
            {
                SourceMember mem = acc.GetReferencedMember();
                if (mem != null && (!members.ContainsKey(mem)))
                    members[mem] = acc;
            }
            return members;
        }

        void IHasAssociatedTypes.AdjustTypeText(object link, string newText)
        {
            AdjustAccessors((Hashtable)link, newText);
        }

    	/// <summary>
    	/// Always returns false; reference renames get no special handling here.
    	/// </summary>
    	bool IHasAssociatedTypes.SetReferenceName(SciElement element, INode obj, string newName, IUpdaterProvider up)
    	{
    		return false;
    	}
        #endregion
        
        protected override SourceAbstractType CreateType()
        {
            return base.CreateType();
        }

        /// <summary>
        /// Rewrites a property's index parameters in a set order: it captures the accessor members,
        /// inserts forward declarations for the new parameter types, replaces the brackets, and
        /// registers and marks the owner as changed. Only after the updater is disposed does it
        /// rewrite the accessor methods' parameter lists.
        /// </summary>
        private class DelphiSourceParameterList :SourceIndexer.SourceParameterList
        {

            internal DelphiSourceParameterList(DelphiProperty prop)
                : base(prop)
            {
            }

            #region Text management
            protected override void SetText(string newText)
            {
                object refs = ((IHasAssociatedTypes)Owner).BeforeTypeChange();
                TypeBuilder.InsertForwardsForParameters((DelphiProperty)Owner, newText);
                using (IFileUpdater fu = ((SourceObjectBase)Owner).file.GetUpdater())
                {
                    ((DelphiProperty)Owner).SetParametersText(newText, fu);
                    fu.AddToAdjustList(Owner);
                    Owner.FixChanged();
                }
                ((DelphiProperty)Owner).AdjustAccessorsParameters((Hashtable)refs, newText);
            }

            #endregion

        }

        /// <summary>
        /// Yields the type references that must follow the property's type: a field's type, a
        /// getter's return type, or a setter's last parameter type. Accessors whose member does not
        /// resolve are skipped.
        /// </summary>
        IEnumerable<SciReference> IHasAssociatedTypes.GetReferenceLinkedTo()
        {
            foreach (DelphiAccessor acc in this.accessors)
            {
                SourceMember member = acc.GetReferencedMember();
                if (member == null)
                    continue;
                if (member.Kind == SciElementKind.Field)
                    yield return ((SciField)member).Type;
                else
                    switch (acc.Kind)
                    {
                        case SciElementKind.Property_Get:
                            yield return ((SciMethod)member).ReturnType;
                            break;
                        case SciElementKind.Property_Set:
                            yield return ((SciParameter)AlgUtil.Last(((SciMethod)member).ParameterList.Parameters)).Type;
                            break;
                    }
            }
        }
    }
}
