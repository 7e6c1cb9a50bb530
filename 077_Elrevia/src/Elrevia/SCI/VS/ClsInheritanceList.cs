using System;
using System.Collections;
using EnvDTE;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using Elrevia.SciVt;
using com.elrevia.sciex;
using com.elrevia.sciex.csharplang;
using com.elrevia.sciex.generic;
#endif

namespace Elrevia.SCI.VS
{
/// <summary>
/// Backs either the base-type list or, when isImplementation is set, the implemented-interface list
/// of a class or struct. Entries are cached in inheritances and hidden once deleted.
/// </summary>
public class ClsInheritanceList:
    SciInheritanceList,
    com.tormera.openapi.sci.SciInheritanceList
{
    private ClsClass inheritor;
    private bool isImplementation;
    private ArrayList inheritances = null;

    internal ClsInheritanceList(ClsClass inheritor, bool isImplementation)
    {
        this.inheritor = inheritor;
        this.isImplementation = isImplementation;

        // Throws NotSupportedException for an implementation list on anything but a class or
        // struct, before any code model access.
        CheckInheritorKind();

        inheritances = CreateInheritances(GetBaseElements());
    }

    internal SciInheritanceList AsSciInheritanceList()
    {
        return this;
    }

        private ArrayList GetActiveInheritances()
        {
            if(inheritances == null)
            {
                inheritances = CreateInheritances(GetBaseElements());
            }

            ArrayList result = new ArrayList();
            foreach(SciElement e in inheritances)
            {
                if(! e.Deleted)
                {
                    result.Add(e);
                }
            }

            return result;
        }

        /// <summary>
        /// Calls GetEnumerator once to test the collection, because it can throw when the code
        /// model is unavailable; an empty enumerable is returned instead of letting foreach fail.
        /// </summary>
        private IEnumerable EnumerateSafely(CodeElements elements)
        {
            try
            {
                elements.GetEnumerator();
                return elements;
            }
            catch
            {
                return StubEmptyEnumerable.GetInstance;
            }
        }

        private ArrayList CreateInheritances(CodeElements elements)
        {
            ArrayList created = new ArrayList();
            if(elements != null)
            {
                try
                {
                    foreach(CodeElement ce in EnumerateSafely(elements))
                    {
                        // System.Object is never listed as a base, because it is implicit.
                        if(!ce.FullName.Equals("System.Object"))
                        {
                            created.Add(CreateInheritance(ce));
                        }
                    }
                }
                catch{}
            }
            return created;
        }

        private ClsInheritance CreateInheritance(CodeElement element)
        {
            return new ClsInheritance(this, element);
        }

        // package access
        internal ClsClass Inheritor()
        {
            return inheritor;
        }

        internal void RemoveInheritance(ClsInheritance inheritance)
        {
            if(inheritances != null)
            {
                inheritances.Remove(inheritance);
            }
        }

        // package access
        internal bool IsImplementation()
        {
            return isImplementation;
        }

        private void CheckInheritorKind()
        {
            if(isImplementation)
            {
                switch(Inheritor().GetElementSite().Kind)
                {
                case SciElementKind.Class:
                case SciElementKind.Struct:
                    return;
                }
                throw new NotSupportedException();
            }
        }

        private CodeElements GetBaseElements()
        {
            if(isImplementation)
            {
                switch(Inheritor().GetElementSite().Kind)
                {
                case SciElementKind.Class:
                    return ((CodeClass)Inheritor().CodeType()).ImplementedInterfaces;
                case SciElementKind.Struct:
                    return ((CodeStruct)Inheritor().CodeType()).ImplementedInterfaces;
                default:
                    throw new Exception("Unexpected inheritor kind: " + Inheritor().GetElementSite().Kind);
                }
            }
            return Inheritor().CodeType().Bases;
        }

        // package access
        internal CodeElement FindInheritance(String qualifiedName)
        {
            foreach(CodeElement ce in GetBaseElements())
            {
                if(ClsProject.GetQualifiedName(ce).Equals(qualifiedName))
                {
                    return ce;
                }
            }
            return null;
        }

        // package
        internal void Refresh()
        {
            CodeElements baseSpecs = null;
            try
            {
                baseSpecs = GetBaseElements();
            }
            catch{} // ignore error that may occur because an inheritor is deleted

            // baseSpecs may be null here, which gives an empty list.
            ArrayList il = CreateInheritances(baseSpecs);

            // replace the list
            if(inheritances.Count != il.Count)
            {
                foreach(ClsInheritance it in inheritances)
                {
                    it.MarkDeleted();
                }
                inheritances = il;
            }

            // keep the elements
            else
            {
                try
                {
                    IEnumerator cen = il.GetEnumerator();
                    // The enumerator starts before the first item, and MoveNext is called before
                    // each Current. Positional pairing relies on the two lists having equal
                    // length.
                    cen.Reset();

                    foreach(ClsInheritance it in inheritances)
                    {
                        cen.MoveNext();
                        ClsInheritance i = (ClsInheritance)cen.Current;

                        it.CopyReferenceFrom(i);
                        it.RefreshQualifiedName();
                    }
                }
                catch{}
            }
        }


    //=================================
	//Functions for Java Compatibility.
	//=================================

    IEnumerable SciInheritanceList.Inheritences
    {
        get
        {
            return GetActiveInheritances();
        }
    }
    
    string SciInheritanceList.Text
    {
        get
        {
            string text = global::LanguageFactory.CreateTypeResolver(((ClsObject)Inheritor()).AsObject().Language).GetInheritancesText(Inheritor().CodeType());
            
            if(Inheritor().Kind == SciElementKind.Interface)
            {
                return text;
            }

            // locate the index of a facility other than class
            int start = 0;
            // Each entry in the extends list consumes one comma of the combined text, so start
            // ends just past the last base-class name. With extends list {A} and text "A, IB, IC",
            // start is 2: the implementation text is " IB, IC" and the base text is "A".
            IEnumerator etr = ((SciContainer)Inheritor().GetElementSite().ExtendsList).Objects.GetEnumerator();
            etr.Reset();
            while(etr.MoveNext())
            {
                int comma = text.IndexOf(',', start);
                if(comma < 0)
                {
                    start = text.Length + 1;
                    break;
                }
                start = comma + 1;
            }

            if(isImplementation)
            {
                return start > text.Length ? string.Empty : text.Substring(start);
            }
            else
            {
                // With no base class, start stays 0 and the base part is empty.
                if(start == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return text.Substring(0, start - 1);
                }
            }
        }
        set
        {
             // The setter only asks CanSetText, which always returns false, so the text never
             // changes.
             AsSciInheritanceList().CanSetText(value);
        }
    }
    
    bool SciInheritanceList.CanSetText(string text)
    {
        return false;
    }

    IEnumerable SciContainer.Objects
    {
        get
        {
            return AsSciInheritanceList().Inheritences;
        }
    }

    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
    {
        if(!((SciContainer)AsSciInheritanceList()).CanPaste(obj, anchor, before))
        {
            return null;
        }

        ClsInheritance pasting = obj as ClsInheritance;
        ClsInheritance an = anchor as ClsInheritance;
        // The result is discarded; it has no effect on where the entry is inserted.
        GetInsertPosition(an, before);

		string theNameToAdd = ClsUtil.QualifiedNameToVerbatimForm(
            ClsUtil.GetScopedName((SciClass)pasting.AsSciInheritance.ReferencedElement, (SciScope)Inheritor()), ((ClsObject)Inheritor()).AsObject().Language);

        CodeElement whatWeGotAfter;
        if(isImplementation)   // interface
        {
            switch(Inheritor().GetElementSite().Kind)
            {
                case SciElementKind.Struct:
                    CodeStruct pS = Inheritor().CodeType() as CodeStruct;
                    // Position -1 is passed for interfaces. The last element of
                    // ImplementedInterfaces is taken as the new one, so this assumes the paste
                    // appends; it stays null if the list is empty.
                    global::LanguageFactory.CreateTypeResolver(((ClsObject)Inheritor()).AsObject().Language).SciInheritanceListPasteInheritanse((CodeType)pS, theNameToAdd, -1);
                    whatWeGotAfter = null;
                    foreach(CodeElement what in pS.ImplementedInterfaces)
                    {
                        whatWeGotAfter = what;
                    }
                    break;

                case SciElementKind.Class:
                    CodeClass pC = Inheritor().CodeType() as CodeClass;
                    global::LanguageFactory.CreateTypeResolver(((ClsObject)Inheritor()).AsObject().Language).SciInheritanceListPasteInheritanse((CodeType)pC, theNameToAdd, -1);
                    whatWeGotAfter = null;
                    foreach(CodeElement what in pC.ImplementedInterfaces)
                    {
                        whatWeGotAfter = what;
                    }
                    break;

                default:
                    throw new NotSupportedException(
                        "Illegal kind: " + Inheritor().GetElementSite().Kind);
            }
        }
        else
        {
            //  the specificaiton of C# in which a class can inherit at most one class
            if(Inheritor().Kind != SciElementKind.Interface)
            {
                // A class or struct has at most one base class, so any existing first base is
                // removed before the new one is added. The removal runs under edit suppression,
                // and a failure to remove is ignored.
                global::EditSuppression.BeginEdit(Inheritor().CodeType().ProjectItem);
				try{
                    try {
                        CodeElement ce = null;
                        foreach(CodeElement x in Inheritor().CodeType().Bases)
                        {
                            ce = x;
                            break;
                        }
                        if(ce != null) {
                            Inheritor().CodeType().RemoveBase(ce);  // base will be swap out
                        }
                    } catch {
                        // case when the base call is having a trouble.
                    }
                } finally {
                    global::EditSuppression.Resume();
                }
            }
            // The code element is found by qualified name before the base is written into the
            // source at position 0.
            whatWeGotAfter = ((ClsProject)((ClsObject)Inheritor()).GetElementSite()).FindCodeElement(
                pasting.AsSciInheritance.ReferencedElement.QualifiedName);
            
            global::LanguageFactory.CreateTypeResolver(((ClsObject)Inheritor()).AsObject().Language).SciInheritanceListPasteInheritanse(
                Inheritor().CodeType(), theNameToAdd, 0);
        }

        pasting.Initialize(this, whatWeGotAfter);

        // The cache is updated after the code model edit; for a non-interface base list
        // InsertInheritance clears it first, so only the new base remains.
        InsertInheritance(pasting, an, before);
        ((ClsObject)Inheritor()).GetElementSite().FixElementAdd(pasting);
        return pasting;
    }

    bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
    {
        if(((ClsObject)Inheritor()).AsObject().ReadOnly)
        {
            return false;
        }

        ClsInheritance pasting = obj as ClsInheritance;
        if(pasting == null)
        {
            return false;
        }

        SciClass pst = (SciClass) (pasting.AsSciInheritance.ReferencedElement as SciClass);
        if(pst == null)
        {
            return false;
        }

        // inheriting itself is against
        if(((ClsElement)Inheritor()).SavePreviousQualifiedName().Name.Equals(pst.QualifiedName))
        {
            return false;
        }

        if(!ClsUtil.CanBeAccessedBy(Inheritor(), pasting.AsSciInheritance.ReferencedElement))
        {
            return false;
        }

        if(!isImplementation)
        {
            // Rejects a paste that would form a cycle, when the pasted type already inherits,
            // directly or indirectly, from the inheritor. It also rejects pasting a type nested
            // inside the inheritor.
            if(InheritsFrom((SciClass)Inheritor(), pst.ExtendsList, new Hashtable()))
            {
                return false;
            }
            if(IsEnclosingClass((SciClass)Inheritor(), pst))
            {
                return false;
            }
        }

        // With no anchor the paste is allowed; a given anchor must be a live inheritance owned by
        // this inheritor.
        if(anchor == null)
        {
            return true;
        }
        ClsInheritance egr = anchor as ClsInheritance;
        if(egr == null)
        {
            return false;
        }
        if(egr.IsDeleted)
        {
            return false;
        }
        if(egr.OwnerClass != Inheritor())
        {
            return false;
        }
        return true;
    }

    private bool IsEnclosingClass(SciClass outer, SciClass inner)
    {
        for(SciClass e = inner.ContainingClass; e != null; e = e.ContainingClass)
        {
            if(outer == e)
            {
                return true;
            }
        }

        return false;
    }
    
    /// <summary>
    /// The visited table, keyed by qualified name, stops repeated walks and guards against cycles
    /// that already exist in the code.
    /// </summary>
    private bool InheritsFrom(SciClass target, SciInheritanceList list, Hashtable visited)
    {
        if(list == null)
        {
            return false;
        }

        foreach(SciInheritance si in list.Inheritences)
        {
            SciClass m = si.ReferencedElement as SciClass;
            if(m != null)
            {
                if(m == target)
                {
                    return true;
                }
                if(!visited.ContainsKey(m.QualifiedName))
                {
                    visited.Add(m.QualifiedName, null);
                    if(InheritsFrom(target, m.ExtendsList, visited))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    private void InsertInheritance(ClsInheritance inheritance, ClsInheritance anchor, bool before)
    {
        if(!isImplementation && Inheritor().Kind != SciElementKind.Interface)
        {
            inheritances.Clear();
        }

        // The anchor is checked against the active entries, but its index is taken from the full
        // list, deleted entries included. A missing or deleted anchor puts the new entry at the
        // front when before is true, and at the end otherwise.
        if(GetActiveInheritances().Contains(anchor))
        {
            int i = inheritances.IndexOf(anchor);
            inheritances.Insert(!before ? ++i : i, inheritance);
        }
        else
        {
            if(before)
            {
                inheritances.Insert(0, inheritance);
            }
            else
            {
                inheritances.Add(inheritance);
            }
        }
    }

    private object GetInsertPosition(ClsInheritance anchor, bool before)
    {
        if(isImplementation)
        {
            return 0;
        }
        else
        {
            return null;
        }
    }

    private SciContainer AsContainer(){
        return this;
    }

    com.tormera.openapi.sci.@enum.SciInheritanceEnumeration com.tormera.openapi.sci.SciInheritanceList.inheritances(){
        return new SciInheritanceEnumerationAdapter(AsSciInheritanceList().Inheritences);
    }
    string com.tormera.openapi.sci.SciInheritanceList.getText(){
        return AsSciInheritanceList().Text;
    }
    void com.tormera.openapi.sci.SciInheritanceList.setText(string text){
        AsSciInheritanceList().Text = text;
    }
    bool com.tormera.openapi.sci.SciInheritanceList.canSetText(string text){
        return AsSciInheritanceList().CanSetText(text);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before){
        return (com.tormera.openapi.sci.SciObject)AsContainer().Paste((SciObject)@object, (SciObject)anchor, before);
    }
    bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before){
        return AsContainer().CanPaste((SciObject)@object, (SciObject)anchor, before);
    }
    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects(){
        return new SciObjectEnumerationAdapter(AsContainer().Objects);
    }
}

}
