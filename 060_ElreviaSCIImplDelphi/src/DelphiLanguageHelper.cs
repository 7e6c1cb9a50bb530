/*
 * Adapts a Delphi source model to two families of language-helper interfaces. One class implements
 * the native SciLanguageHelper and SciDelphiHelper contracts, and the com.elrevia.tg.sci
 * counterparts cast their arguments and forward to those native members. Native members that touch
 * source open an IFileUpdater on the SourceFile, fetch the parse node for an object, and then read
 * or rewrite its attribute list, comments or accessors. Creating members and classes builds source
 * text or factory objects and pastes them into a container, then patches policies, accessor bodies
 * and fields around that paste. A table of .NET full names to Delphi type aliases is filled once
 * in the constructor and backs alias lookups in both directions.
 */
using System;
using System.Collections;

using System.Text;
using Elrevia.SCI;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.resolver;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;
using Elrevia.SCI.Impl.Delphi.DeepObjects;

using Elrevia.Delphi;
using Elrevia.SCI.Impl.Common;
namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// Each com.elrevia.tg.sci member casts its arguments to the native types with explicit casts,
	/// so the objects passed in must implement both interface families; a failed cast throws
	/// InvalidCastException before any work is done.
	/// </summary>
	class DelphiLanguageHelper : SciDelphiHelper, SciLanguageHelper, com.elrevia.tg.sci.SciDelphiHelper, com.elrevia.tg.sci.SciNetHelper, com.elrevia.tg.sci.SciLanguageHelper
	{
        /// <summary>
        /// Maps .NET full type names to Delphi type names. It is filled only in the constructor and
        /// read by GetAliasByQN and GetQNByAlias. Keys and values are plain strings compared with
        /// case-sensitive string equality, so "System.int32" has no entry.
        /// </summary>
        System.Collections.Hashtable fullNameMapDelphi = new System.Collections.Hashtable();
        public DelphiLanguageHelper()
        {
            // Hashtable.Add throws ArgumentException on a repeated key, so each full name can
            // appear only once in this list. Values may repeat, which matters for the reverse
            // lookup.
            fullNameMapDelphi.Add("System.Object", "TObject");
            fullNameMapDelphi.Add("System.String", "String");
            fullNameMapDelphi.Add("System.Boolean", "boolean");
            fullNameMapDelphi.Add("System.Byte", "byte");
            fullNameMapDelphi.Add("System.SByte", "shortint");
            fullNameMapDelphi.Add("System.Char", "char");
            fullNameMapDelphi.Add("System.Decimal", "currency");
            fullNameMapDelphi.Add("System.Double", "double");
            fullNameMapDelphi.Add("System.Single", "single");
            fullNameMapDelphi.Add("System.Int16", "smallint");
            fullNameMapDelphi.Add("System.UInt16", "word");
            fullNameMapDelphi.Add("System.Int32", "integer");
            fullNameMapDelphi.Add("System.UInt32", "cardinal");

            // System.Int64 maps to comp, so GetAliasByQN("System.Int64") returns "comp"; unsigned
            // 64-bit has no entry and passes through unchanged.
            fullNameMapDelphi.Add("System.Int64", "comp");
            fullNameMapDelphi.Add("System.Void", "void");
            // Both "System.Void" and "Void" map to "void", so GetQNByAlias("void") returns
            // whichever of the two keys the Hashtable enumerates first.
            fullNameMapDelphi.Add("Void", "void");
        }

        public string GetProperty(SciElement element, string key)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public SciType MakePointerType(SciType type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Delphi constructors get no initializer list here; callers, including the com wrapper,
        /// receive null and must handle it.
        /// </summary>
        public SciExpressionList GetConstructorInitializerList(SciMethod constructor)
        {
            return null;
        }

        public void PackageContextChanged(SciNamespace Package, string oldName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Replaces all attribute text of an object with newText. A null object or null text does
        /// nothing. Text that is blank after trimming is accepted and replaces the sections as it
        /// is; any other text must pass IsValidAttributesText, or nothing changes.
        /// </summary>
        void SciLanguageHelper.SetAllAttributeSectionsText(SciObject sciObj, string newText)
        {
            if (sciObj != null && newText != null)
            {
                if (newText.Trim().Length == 0 || NewParserHelper.IsValidAttributesText(newText))
                {
                    SourceFile sourceFile = sciObj.ContainingFile as SourceFile;
                    if (sourceFile != null)
                    {
                        // The updater is disposed when this block ends.
                        // GetAllAttributeSectionsPositionsSafe opens a second updater on the same
                        // file while this one is still open, and the Replace call runs inside this
                        // outer one.
                        using (Elrevia.SCI.Impl.Common.IFileUpdater u = sourceFile.GetUpdater())
                        {
                            Node n = NewParserHelper.Convert(u.Get(sciObj));
                            // A variant-record field whose wrapped field is an enum value is left
                            // untouched, so such enum values never receive attribute text through
                            // this method.
                            if (n != null && n.kind == Node.Kind.VariantRecordField && ((FakeFieldNode)n).field != null && ((FakeFieldNode)n).field.kind == Node.Kind.EnumValue)
                            {
                                return;
                            }
                            // When the object has no sections, the range is empty at its start
                            // offset, so Replace becomes an insertion there. For example, an
                            // object starting at offset 40 gives 40..40, and newText is inserted
                            // before the object.
                            SciTextPositions pos = GetAllAttributeSectionsPositionsSafe(sciObj, sourceFile);
                            u.Replace(pos.StartOffset, pos.EndOffset, newText);
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Finds the text range of an object's attribute list. A FakeFieldNode that is not itself
        /// attributable is unwrapped to its field first. With a non-empty list, the range runs from
        /// the list's start location to its end location. Otherwise it is an empty range at the
        /// object's own start offset, which callers can use as an insertion point.
        /// </summary>
        private SciTextPositions GetAllAttributeSectionsPositionsSafe(SciObject sciObj, SourceFile file)
        {
            using (Elrevia.SCI.Impl.Common.IFileUpdater u = file.GetUpdater())
            {
                INode n = u.Get(sciObj);
                AttributableNode attrNode = n as AttributableNode;
                if (attrNode == null && n is FakeFieldNode)
                {
                    attrNode = ((FakeFieldNode)n).field as AttributableNode;
                }
                if (attrNode != null && attrNode.attributes != null && attrNode.attributes.Count>0)
                {
                    return new SciTextPositions(attrNode.attributes.startLoc, attrNode.attributes.endLoc);
                }
                int loc = sciObj.Positions.StartOffset;
                return new SciTextPositions(loc, loc);
            }
        }

        /// <summary>
        /// Null or empty names answer false without consulting the resolver. Any other string is
        /// checked by DelphiLanguage.IsSimpleTypeName.
        /// </summary>
        public bool IsPrimitiveType(string type)
        {
            if (type == null || type.Length == 0)
            {
                return false;
            }

            return Elrevia.SCI.Impl.Delphi.resolver.DelphiLanguage.IsSimpleTypeName(type);
        }

        /// <summary>
        /// The interface overload for SciType objects always answers false, whatever the type. Only
        /// the string overload consults the Delphi simple-type names, and the com wrapper taking a
        /// SciType reaches this overload.
        /// </summary>
        bool SciLanguageHelper.IsPrimitiveType(SciType type)
        {
            return false;
        }

        public string ConvertMemberQualifiedNameToPresentableForm(string qualifiedName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns a default SciTextPositions for a null object or for one that is not in a
        /// SourceFile; otherwise it returns the range computed from the attribute list.
        /// </summary>
        public SciTextPositions GetAllAttributeSectionsPositions(SciObject sciObj)
        {
            if (sciObj != null)
            {
                SourceFile file = sciObj.ContainingFile as SourceFile;
                if (file != null)
                {
                    return GetAllAttributeSectionsPositionsSafe(sciObj, file);
                }
            }
            return new SciTextPositions();
        }


        /// <summary>
        /// Walks attribute sections as a chain. With an element anchor, it returns the first
        /// section of the element's attribute list. With a section anchor, it returns the next
        /// section of the same owner, or null after the last one. Passing before as false, or an
        /// anchor of any other kind, always returns null.
        /// </summary>
        public SciAttributeSection GetAttributeSection(SciObject anchor, bool before)
        {
            if (before)
            {
                if (anchor is SourceElement || anchor is DelphiLocalElement)
                {
                    SourceObjectBase sbase = (SourceObjectBase)anchor;
                    Elrevia.SCI.Impl.Common.INode n = null;
                    // The node is fetched inside a short-lived updater and used after the updater
                    // is disposed. The returned section keeps the node, the file and the owning
                    // object, and a later call with that section as anchor finds its successor.
                    using (Elrevia.SCI.Impl.Common.IFileUpdater u = sbase.file.GetUpdater())
                    {
                        n = u.Get(sbase);
                    }
                    AttributableNode attrNode = n as AttributableNode;
                    if (attrNode == null && n is FakeFieldNode)
                    {
                        attrNode = ((FakeFieldNode)n).field as AttributableNode;
                    }
                    if (attrNode != null && attrNode.attributes != null && attrNode.attributes.Count > 0)
                    {
                        Node attrSection = attrNode.attributes[0];
                        return new DelphiAttributeSection(attrSection, sbase.file, sbase);
                    }
                }
                else if (anchor is DelphiAttributeSection)
                {
                    DelphiAttributeSection d = (DelphiAttributeSection)anchor;
                    SourceObjectBase sbase = (SourceObjectBase)(d.Owner);
                    Elrevia.SCI.Impl.Common.INode n = null;
                    using (Elrevia.SCI.Impl.Common.IFileUpdater u = sbase.file.GetUpdater())
                    {
                        n = u.Get(sbase);
                    }
                    AttributableNode attrNode = n as AttributableNode;
                    if (attrNode == null && n is FakeFieldNode)
                    {
                        attrNode = ((FakeFieldNode)n).field as AttributableNode;
                    }
                    // The section anchor came from its owner's attribute list, so the owner's node
                    // is taken to be attributable with a list here. The section's node is matched
                    // by reference identity, not by text.
                    NodeList nl = attrNode.attributes;
                    for(int ix = 0;ix<nl.Count;ix++)
                    {
                        if( nl[ix] == d.node)
                        {
                            // For example, with three sections and the anchor at index 2, ix + 1
                            // is 3, which equals Count, so there is no next section and null is
                            // returned. A section not found in the list also ends with null.
                            if (ix + 1 >= nl.Count)
                            {
                                return null;
                            }
                            return new DelphiAttributeSection(nl[ix+1],sbase.file,sbase);
                        }
                    }
                }
            }
            return null;
        }

        public void ProcessPackageRename(SciNamespace Package, string oldName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string InqurePasteName(SciClass sciClass, SciMember sciMember)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Only a file scope yields directives: its direct objects that are uses directives, in
        /// container order. Any other scope gives an empty list, never null.
        /// </summary>
        public IEnumerable GetDirectiveList(SciScope scope)
        {
            ArrayList directives = new ArrayList();
            if (scope is SciFile)
            {
                foreach (SciObject obj in ((SciContainer)scope).Objects)
                {
                    if (obj is SciUsesDirective)
                    {
                        directives.Add(obj);
                    }
                }
            }
            return directives;
        }

        public SciMethod GetImplicitConstructor(SciClass clazz)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetShortClassName(string qualifiedName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Source elements get a comment object bound to the element, and before is ignored for
        /// them. Any other object gets a comment built by SourceComment for the side that before
        /// selects.
        /// </summary>
        SciComment SciLanguageHelper.GetComment(SciObject obj, bool before)
        {
            if (obj is SourceElement)
            {
                return new SourceElementComment((SourceElement)obj);
            }
            else
            {
                return SourceComment.CreateSourceComment(obj, before);
            }
        }

        /// <summary>
        /// The line comment is the one at the end of the object's line, built by SourceComment.
        /// </summary>
        SciComment SciLanguageHelper.GetLineComment(SciObject obj)
        {
            return SourceComment.CreateSourceCommentAtLineEnd(obj);
        }

        /// <summary>
        /// Wraps every comment node that the updater exposes for the file as a SourceComment, in
        /// the updater's order. The file must be a SourceFile, or the cast throws. The list is
        /// filled while the updater is open and returned after it is disposed.
        /// </summary>
        IEnumerable SciLanguageHelper.GetAllComent(SciFile file)
        {
            SourceFile sf = (SourceFile)file;
            ArrayList comments = new ArrayList();
            using (IFileUpdater u = sf.GetUpdater())
            {
                SourceComment cmt;
                foreach (INode n in u.Coments)
                {
                    cmt = SourceComment.CreateSourceComment(n, sf);
                    comments.Add(cmt);
                }
            }
            return comments;
        }

        public SciType MakeReferenceType(SciType type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetDefaultConstantOfType(string type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool IsVoidType(string type)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string ConvertMemberSignatureToPresentableForm(string signature, SciClass containingClass)
        {
            // No presentable form is produced for Delphi signatures; callers get null.
            return null;
        }

        public bool CanAddAttributeSection(SciObject anchor, bool before)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetDefaultObjectText(string key)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string SetProperty(SciElement element, string key, string value)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Delphi expressions report their own passing mode. Anything else, including null, reports
        /// Other, and the com wrapper turns that into its integer value.
        /// </summary>
        public SciParameterPassingMode GetParameterPassingMode(SciExpression argument)
        {
            if (argument is DelphiExpressionBase)
            {
                return (argument as DelphiExpressionBase).ParameterPassingMode;
            }
            return SciParameterPassingMode.Other;
        }

        public SciAttributeSection AddAttributeSection(SciObject anchor, bool before)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Identifier validity is decided entirely by the parser helper's rule.
        /// </summary>
        public bool IsValidIdentifier(string name)
        {
            return NewParserHelper.IsValidId(name);
        }

        public IEnumerable AllFiles(SciMember sciMember)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IEnumerable SciLanguageHelper.AllFiles(SciClass sciClass)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        string SciLanguageHelper.GetPresentableLangaugeName()
        {
            return null;
        }

        /// <summary>
        /// Only Delphi namespace declarations carry a postfix. Any other declaration, including
        /// null, gives an empty string, never null.
        /// </summary>
        string SciLanguageHelper.GetNamespaceDeclPostfix(SciNamespaceDeclaration nsd)
        {
            if (nsd is DelphiNamespaceDeclaration)
            {
                return((DelphiNamespaceDeclaration)nsd).NamespaceDeclPostfix;
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates a member of the given kind, names it, pastes it into dest and, for properties,
        /// sets up accessor policies and an optional backing field. A property with options is
        /// built from Delphi source text; every other case uses the plain factory. The option keys
        /// read are createGetter, createSetter, getterReference, setterReference, type, name and
        /// addfield. For the create flags and addfield, only whether a value is present matters,
        /// not the value itself.
        /// </summary>
        SciMember SciLanguageHelper.PasteNewMember(SciElementKind kind, SciClass dest, Hashtable options)
        {
            // Can be null when the project's helper is not a SciDelphiHelper. The policy calls in
            // the property branch use it directly, while the field section below checks it first.
            SciDelphiHelper delphiHelper = dest.Project.GetLanguageHelper() as SciDelphiHelper;
            SciMember member = null;

            if (kind == SciElementKind.Property && options != null)
            {
                bool creategetter = options["createGetter"] != null;
                bool createsetter = options["createSetter"] != null;
                string getterref = (string)options["getterReference"];
                string setterref = (string)options["setterReference"];

                // An accessor is skipped when the caller already supplies a reference, even an
                // empty one, or did not ask for the accessor. For example, createGetter set with
                // getterReference "GetX" gives skipGetter true and the clause "read GetX". With
                // createGetter absent, skipGetter is true and there is no read clause.
                bool skipGetter = getterref != null || !creategetter;
                bool skipSetter = setterref != null || !createsetter;

                // Missing or empty references fall back to the default accessor names used in the
                // generated text, so an empty getterReference still yields "read GetProperty1"
                // while skipGetter stays true.
                if(getterref == null || getterref.Length == 0)
                    getterref = "GetProperty1";
                if(setterref == null || setterref.Length == 0)
                    setterref = "SetProperty1";

                // For example, both create flags with no references give "property Property1 :
                // Integer read GetProperty1 write SetProperty1;" followed by a newline. With
                // neither flag, the declaration has no read or write clause.
                string prop = "property Property1 : Integer" + (creategetter ? " read " + getterref : string.Empty) + (createsetter ? " write " + setterref : string.Empty) + ";\n";

                member =  dest.Project.GetGenericFactory().NewMember(prop, null);
                
                // The requested type text replaces Integer only when the member's type accepts it;
                // otherwise Integer stays.
                if(options.ContainsKey("type"))
                {
                    string t = (string) options["type"];
                    if(((SciCompoundMember) member).Type.CanSetText(t))
                        ((SciCompoundMember) member).Type.SetText(t);
                }

                // Copying accessors is turned off only when both accessors are skipped. When
                // either one is to be created, copyAccessors keeps whatever value the new property
                // already has.
                if(skipGetter || skipSetter)
                {
                    if(skipGetter && skipSetter)
                    {
                        delphiHelper.SetAccessorsPastePolicy((SciCompoundMember) member,"policyCopyAccessors",false);
                    }
                }
                // All three policies are written onto the property before the Paste call below, so
                // they are already set when the property is pasted into dest.
                delphiHelper.SetAccessorsPastePolicy((SciCompoundMember) member,"policySkipGetter",skipGetter);
                delphiHelper.SetAccessorsPastePolicy((SciCompoundMember) member,"policySkipSetter",skipSetter);
                delphiHelper.SetAccessorsPastePolicy((SciCompoundMember) member,"policyForcePaste",true);
                
            }
            else
            {
                member = dest.Project.GetFactory().NewMember(kind);
            }

            //Adjust name
            if(options != null && options.ContainsKey("name"))
            {
                string nn = (string) options["name"];
                
                // change name
                if( ((SciElement) member).CanSetName(nn))
                    ((SciElement) member).Name = nn;
            }


            // Paste may return null or something that is not a member. In the property branch, a
            // null result skips field creation and null is returned.
            SciMember pasted = dest.Paste(member,null,false) as SciMember;

           
            if(options != null)
            {
                switch(kind)
                {
                    case SciElementKind.Property:
                    {   
                        if(pasted != null && delphiHelper != null)
                        {
                            // add the IMPLICIT FIELD
                            if(options["addfield"] != null)
                            {
                                SciField field = dest.Project.GetFactory().NewField();
                                field.Name = "field" + pasted.Name;
                                field.Type.SetText(((SciCompoundMember)pasted).Type.GetText());
                                
                                // The field is pasted only if dest accepts it, and accessor bodies
                                // are written only after that paste returns a field.
                                if(dest.CanPaste(field,null,false))
                                {
                                    field = dest.Paste(field,null,false) as SciField;
                                    if(field != null)
                                    {
                                        // now add accessors
                                        foreach(SciAccessor acc in ((SciCompoundMember)pasted).Accessors)
                                        {
                                            // Each accessor whose referenced member is a method
                                            // gets a body that reads or writes the field.
                                            // Accessors that refer to nothing, or to a member that
                                            // is not a method, are left as they are.
                                            SciMethod accmember = delphiHelper.GetAccessorMember(acc) as SciMethod;
                                            if(accmember != null)
                                            {
                                                switch(acc.Kind)
                                                {
                                                    case SciElementKind.Property_Get:
                                                        accmember.Body = dest.Project.GetGenericFactory().NewCodeBlock("begin\n\tresult := "+field.Name+";\nend;");
                                                        break;
                                                    case SciElementKind.Property_Set:
                                                        // The setter assigns its last parameter to the
                                                        // field, for example "fieldCount := AValue;" for a
                                                        // parameter AValue. It falls back to the text
                                                        // "value" when the method has no parameters to take
                                                        // a name from.
                                                        SciParameter p = AlgUtil.Last(accmember.ParameterList.Parameters) as SciParameter;
                                                        accmember.Body = dest.Project.GetGenericFactory().NewCodeBlock("begin\n\t"+field.Name+" := "+(p != null ? p.Name : "value")+";\nend;");
                                                        break;
                                                }
                                            }
                                        }
                               
                                    }
                                }
                               
                            }
                        }
                        
                        return pasted;
                    }
                }
            }

            return pasted;
        }

        /// <summary>
        /// Enums are built from source text with an empty value list; every other kind comes from
        /// the factory. After an enum is pasted, one new factory field is pasted into it when the
        /// class accepts it, so the new enum starts with one member.
        /// </summary>
        SciClass SciLanguageHelper.PasteNewClass(SciElementKind kind, SciContainer dest, Hashtable options)
        {
            SciClass classToPaste = null;
            SciProject proj = ((SciElement)dest).Project;

            if (kind == SciElementKind.Enum)
            {
                classToPaste = proj.GetGenericFactory().NewClass("type\nEnum1 = ();\n");
            }
            else
            {
                classToPaste = proj.GetFactory().NewClass(kind);
            }

            SciClass pastedClass = dest.Paste(classToPaste, null, false) as SciClass;

            if (kind == SciElementKind.Enum)
            {
                SciField field = proj.GetFactory().NewField();                
                if (pastedClass.CanPaste(field,null,false))
                {
                    pastedClass.Paste(field, null, false);
                }
            }

            return pastedClass;
        }

        IEnumerable SciLanguageHelper.GetClassPartConstraints(SciClassPart classPart)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Delphi classes are reported as having no class parts.
        /// </summary>
        bool SciLanguageHelper.hasClassParts
        {
            get { return false; }
        }

        #region SciDelphiHelper members

        /// <summary>
        /// Files that are not Delphi source files are reported as programs, which means
        /// GetMainSourceFile can pick them.
        /// </summary>
        public DelphiFileKind GetFileKind(SciFile file)
        {
            if (file is DelphiSourceFile)
            {
                return ((DelphiSourceFile)file).GetFileKind();
            }
            else
            {
                return DelphiFileKind.Program;
            }
        }

        /// <summary>
        /// Every element is reported as coming from the interface section; the argument is not
        /// examined.
        /// </summary>
        public bool IsFromInterface(SciElement cl)
        {
            return true;
        }

        /// <summary>
        /// Only Delphi source files have a unit name, taken from their module name; other files
        /// give an empty string.
        /// </summary>
        public string GetUnitName(SciFile f)
        {
            if (f is DelphiSourceFile)
            {
                return ((DelphiSourceFile)f).GetModuleName();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the first project file, in ProjectFiles order, whose kind is anything other than
        /// Unit; it returns null when every file is a unit. The project must be a DelphiProject for
        /// the loop to run.
        /// </summary>
        public SciFile GetMainSourceFile(SciProject proj)
        {
            DelphiProject project = proj as DelphiProject;
            foreach (SciFile file in project.ProjectFiles)
            {
                DelphiFileKind kind = GetFileKind(file);
                if (kind != DelphiFileKind.Unit)
                {
                    return file;
                }
            }
            return null;
        }

        /// <summary>
        /// For any file, the result is the shared empty enumerable.
        /// </summary>
        public IEnumerable GetNamespacesClauseList(SciFile file)
        {            
            GetFileKind(file);
            return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
        }

        /// <summary>
        /// A file's namespace is its unit name, so non-Delphi files give an empty string.
        /// </summary>
        public string GetFileNamespace(SciFile f)
        {
            return GetUnitName(f);
        }

        /// <summary>
        /// Only Delphi accessors can name a referenced member; any other accessor gives null.
        /// </summary>
        SciMember SciDelphiHelper.GetAccessorMember(SciAccessor acc)
        {
            DelphiAccessor acc1 = acc as DelphiAccessor;
            if (acc1 != null)
            {
                return acc1.GetReferencedMember();
            }
            return null;
        }

        /// <summary>
        /// Walks outward from where through ContainingScope until it reaches null, and succeeds
        /// when some scope on the way is the member's own containing scope, compared by reference.
        /// A null member counts as accessible, which lets SetAccessorMember clear an accessor. For
        /// example, with a property in class C and a getter declared in C, the walk starts at C and
        /// matches at once.
        /// </summary>
        private bool CheckMemberAccessibility(SciScope where, SciMember what)
        {
            if (what == null)
            {
                return true;
            }
            for (SciScope s = where; s != null; s = ((SciObject)s).ContainingScope)
            {
                if (s == what.ContainingScope)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// For each accessor whose referenced member starts after the property, the property is cut
        /// and pasted back into its containing class with that member as the anchor. Offsets are
        /// read again on each pass, so they reflect any earlier move.
        /// </summary>
        private void MakeSureAccessorsAreDeclaredAbove(SciCompoundMember property)
        {
            DelphiProperty p = (DelphiProperty)property;
            foreach (DelphiAccessor acc in p.accessors)
            {
                SciMember m = acc.GetReferencedMember();
                if (m != null && m.Positions.StartOffset > property.Positions.StartOffset)
                {
                    ((SciMember)property).ContainingClass.Paste(((SciObject)property).Cut(),m,false);
                }
            }

        }

        /// <summary>
        /// Points the property's accessor of the given kind at accessorMember by name, and creates
        /// an accessor when the property has none of that kind. It returns null without changes
        /// when the member lies outside the property's scope chain, and a null member sets empty
        /// reference text. Afterwards the property may be moved relative to its accessor members,
        /// and the file is marked changed.
        /// </summary>
        SciAccessor SciDelphiHelper.SetAccessorMember(SciCompoundMember property, SciElementKind accessorKind, SciMember accessorMember)
        {
            if (!CheckMemberAccessibility(property.ContainingScope, accessorMember))
            {
                return null;
            }
            SourceFile file = (SourceFile)property.ContainingFile;
            DelphiProperty p = (DelphiProperty)property;
            DelphiAccessor acc = null;
            // Only the first accessor of the requested kind is reused; a later accessor of the
            // same kind is not touched.
            foreach (DelphiAccessor a in p.accessors)
            {
                if (a.Kind == accessorKind)
                {
                    acc = a;
                    break;
                }
            }
            if (acc == null)
            {
                acc = new DelphiAccessor(file, p, accessorKind);
            }
            if (accessorMember != null)
            {
                acc.ReferenceText = accessorMember.Name;
            }
            else
            {
                acc.ReferenceText = string.Empty;
            }
            MakeSureAccessorsAreDeclaredAbove(property);
            file.MarkChanged();
            return acc;
        }

        /// <summary>
        /// Each of the two Delphi delegate kinds reports its own flag; any other delegate is not of
        /// object.
        /// </summary>
        bool SciDelphiHelper.IsOfObject(SciDelegate deleg)
        {
            if (deleg is DelphiDelegate)
            {
                return ((DelphiDelegate)deleg).isOfObject;
            }
            else if (deleg is DelphiLocalDelegate)
            {
                return ((DelphiLocalDelegate)deleg).IsOfObject;
            }
            return false;
        }

        /// <summary>
        /// Delphi types produce their own qualified text. For other types, the name comes from the
        /// referenced element's qualified name or, failing that, the reference text.
        /// replace_element overrides that name, an empty result becomes System.Object, and a
        /// canonical text containing '[' gets one "array of " prefix. For example, canonical text
        /// "Foo[]" referencing N.Foo gives "array of N.Foo", and "Foo[][]" also gets a single
        /// prefix.
        /// </summary>
        string SciDelphiHelper.GetQualifiedTypeText(SciType type, string replace_element)
        {
            if (type is DelphiType)
            {
                return ((DelphiType)type).GetQualifiedText(replace_element);
            }
            SciElement c = type.ReferencedElement;
            string res = c != null ? c.QualifiedName : type.ReferenceText;
            if (replace_element != null)
            {
                res = replace_element;
            }
            if (res == null || res.Length == 0)
            {
                res = "System.Object";
            }
            if (type.GetCanonicalText().IndexOf('[') >= 0)
            {
                res = "array of " + res;
            }
            return res;
        }

        bool SciDelphiHelper.IsDelphiDotNet(SciProject proj)
        {
            return proj is DelphiProject && ((DelphiProject)proj).IsDelphiDotNet;
        }
        string SciDelphiHelper.GetNewUnitPostfix(SciProject proj)
        {
            // The postfix is used only for Delphi .NET projects; all others get an empty string.
            if (((SciDelphiHelper)this).IsDelphiDotNet(proj))
            {
                return ".Unit1";
            }
            return string.Empty;
        }

        /// <summary>
        /// Finds the offset just after the keyword of the first var section among the method body's
        /// declaration sections. It returns -1 when the block is not a method body, has no
        /// declaration list, has a list of Unknown kind, or has no var section. For example, a var
        /// section starting at offset 200 gives 203.
        /// </summary>
        int SciDelphiHelper.GetVarPastePosition(SciCodeBlock blk)
        {
            MethodBodyBlock mb = blk as MethodBodyBlock;
            if (mb != null && mb.block != null && mb.block.declSections != null && mb.block.declSections.kind != Node.Kind.Unknown)
            {
                foreach (Node n in mb.block.declSections)
                {
                    if (n.kind == Node.Kind.VarSection)
                    {
                        return n.startLoc + 3; // len of "var"
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Sets one flag on a Delphi property, chosen by policy name. Names are matched exactly and
        /// case-sensitively; an unknown name or a property that is not a DelphiProperty changes
        /// nothing. propName must not be null, because Equals is called on it.
        /// </summary>
        void SciDelphiHelper.SetAccessorsPastePolicy(SciCompoundMember property, string propName, bool val)
        {
            DelphiProperty p = property as DelphiProperty;
            if (p != null)
            {
                if (propName.Equals("policySkipGetter"))
                {
                    p.skipGetter = val;
                }
                else if (propName.Equals("policySkipSetter"))
                {
                    p.skipSetter = val;
                }
                else if (propName.Equals("policyForcePaste"))
                {
                    p.forcePaste = val;
                }
                else if (propName.Equals("policyCopyAccessors"))
                {
                    p.copyAccessors = val;
                }
            }
        }

        /// <summary>
        /// A null name or scope gives null; otherwise Resolver.ResolveType is called with -1 as its
        /// last argument.
        /// </summary>
        SciElement SciDelphiHelper.ResolveType(string name, SciScope scope)
        {
            if (name == null || scope == null)
            {
                return null;
            }
            return Resolver.ResolveType(name, scope, -1);
        }

        /// <summary>
        /// Collects the parse nodes of the given local variables and hands them to NewNodeHelper
        /// together with the code block of the first variable, which must be a MethodBodyBlock; the
        /// blocks of later variables are not used. Every item must be a DelphiLocalVar. An empty
        /// input passes a null block.
        /// </summary>
        IEnumerable SciDelphiHelper.GetDeletePositionsForLocalVars(IEnumerable localvars, bool keep_first_varsect)
        {
            ArrayList v = new ArrayList();
            SciCodeBlock blk = null;
            foreach (DelphiLocalVar lv in localvars)
            {
                v.Add(((Elrevia.SCI.Impl.Common.ICanResolveNode)lv).Node);
                SciCodeBlock nblk = (SciCodeBlock)lv.ContainingScope;
                if (blk == null)
                {
                    blk = nblk;
                }
            }
            return NewNodeHelper.GetDeletePositionsForLocalVars((MethodBodyBlock)blk, v, keep_first_varsect);
        }

        void SciDelphiHelper.EnsureImport(SciElement refElement, SciElement element)
        {
            ((SourceProject)element.Project).Helper.Write.EnsureUses(refElement, (SourceObject)element);
        }

        void SciDelphiHelper.EnsureForward(SciElement refElement, SciElement element)
        {
            // The arguments reach ForwardHelper in the opposite order from this method's
            // parameters: element first, then refElement.
            ForwardHelper.EnsureForward(element, refElement);
        }


        bool SciDelphiHelper.NameEqual(string n1, string n2)
        {
            // Names are compared with the comparer delegate that DelphiProject supplies, not with
            // plain string equality.
            return DelphiProject.GetNameComparer()(n1, n2);
        }
        #endregion

        /// <summary>
        /// Casting this to the native interface reaches its explicitly implemented members, which
        /// cannot be called through the class type directly.
        /// </summary>
        private SciLanguageHelper AsSciLanguageHelper { get { return (SciLanguageHelper)this; } }

        #region com.elrevia.tg.sci.SciLanguageHelper Members

        /// <summary>
        /// Each member in this region casts its arguments to the native types, calls the matching
        /// native member, and casts the result back where the return type differs.
        /// </summary>
        bool com.elrevia.tg.sci.SciLanguageHelper.isValidIdentifier(string name)
        {
            return AsSciLanguageHelper.IsValidIdentifier(name);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.getShortClassName(string qualifiedName)
        {
            return AsSciLanguageHelper.GetShortClassName(qualifiedName);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.convertMemberQualifiedNameToPresentableForm(string qName)
        {
            return AsSciLanguageHelper.ConvertMemberQualifiedNameToPresentableForm(qName);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.convertMemberSignatureToPresentableForm(string signature, com.elrevia.tg.sci.SciClass containingClass)
        {
            return AsSciLanguageHelper.ConvertMemberSignatureToPresentableForm(signature, (SciClass)containingClass);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.getProperty(com.elrevia.tg.sci.SciElement element, string key)
        {
            return AsSciLanguageHelper.GetProperty((SciElement)element, key);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.setProperty(com.elrevia.tg.sci.SciElement element, string key, string value)
        {
            return AsSciLanguageHelper.SetProperty((SciElement)element, key, value);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.getPresentableLanguageName()
        {
            return AsSciLanguageHelper.GetPresentableLangaugeName();
        }

        bool com.elrevia.tg.sci.SciLanguageHelper.isPrimitiveType(com.elrevia.tg.sci.SciType type)
        {
            // This reaches the SciType overload, so it always answers false.
            return AsSciLanguageHelper.IsPrimitiveType((SciType)type);
        }

        bool com.elrevia.tg.sci.SciLanguageHelper.isPrimitiveType(string type)
        {
            return AsSciLanguageHelper.IsPrimitiveType(type);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.getDefaultConstantOfType(string type)
        {
            return AsSciLanguageHelper.GetDefaultConstantOfType(type);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.inquirePasteName(com.elrevia.tg.sci.SciClass sciClass, com.elrevia.tg.sci.SciMember sciMember)
        {
            return AsSciLanguageHelper.InqurePasteName((SciClass)sciClass, (SciMember)sciMember);
        }

        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciLanguageHelper.makePointerType(com.elrevia.tg.sci.SciType type)
        {
            return (com.elrevia.tg.sci.SciType)AsSciLanguageHelper.MakePointerType((SciType)type);
        }

        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciLanguageHelper.makeReferenceType(com.elrevia.tg.sci.SciType type)
        {
            return (com.elrevia.tg.sci.SciType)AsSciLanguageHelper.MakeReferenceType((SciType)type);
        }

        com.elrevia.tg.sci.enums.SciFileEnumeration com.elrevia.tg.sci.SciLanguageHelper.allFiles(com.elrevia.tg.sci.SciClass sciClass)
        {
            // Native enumerables are wrapped in JSciEnum adapters so they fit the com interface
            // family.
            return new Elrevia.SCI.Impl.JSciEnum.SciFileEnumerationAdapter(AsSciLanguageHelper.AllFiles((SciClass)sciClass));
        }

        com.elrevia.tg.sci.enums.SciFileEnumeration com.elrevia.tg.sci.SciLanguageHelper.allFiles(com.elrevia.tg.sci.SciMember sciMember)
        {
            return new Elrevia.SCI.Impl.JSciEnum.SciFileEnumerationAdapter(AsSciLanguageHelper.AllFiles((SciMember)sciMember));
        }

        string com.elrevia.tg.sci.SciLanguageHelper.getDefaultObjectText(string key)
        {
            return AsSciLanguageHelper.GetDefaultObjectText(key);
        }

        com.elrevia.tg.sci.SciComment com.elrevia.tg.sci.SciLanguageHelper.getComment(com.elrevia.tg.sci.SciObject @object, bool before)
        {
            return (com.elrevia.tg.sci.SciComment)AsSciLanguageHelper.GetComment((SciObject)@object, before);
        }

        com.elrevia.tg.sci.SciComment com.elrevia.tg.sci.SciLanguageHelper.getLineComment(com.elrevia.tg.sci.SciObject @object)
        {
            return (com.elrevia.tg.sci.SciComment)AsSciLanguageHelper.GetLineComment((SciObject)@object);
        }

        com.elrevia.tg.sci.enums.SciCommentEnumeration com.elrevia.tg.sci.SciLanguageHelper.getAllComment(com.elrevia.tg.sci.SciFile file)
        {
            return new Elrevia.SCI.Impl.JSciEnum.SciCommentEnumeration(AsSciLanguageHelper.GetAllComent((SciFile)file));
        }

        bool com.elrevia.tg.sci.SciLanguageHelper.isVoidType(string type)
        {
            return AsSciLanguageHelper.IsVoidType(type);
        }

        com.elrevia.tg.sci.SciExpressionList com.elrevia.tg.sci.SciLanguageHelper.getConstructorInitializerList(com.elrevia.tg.sci.SciOperation constructor)
        {
            return (com.elrevia.tg.sci.SciExpressionList) AsSciLanguageHelper.GetConstructorInitializerList((SciMethod)constructor);
        }

        com.elrevia.tg.sci.SciOperation com.elrevia.tg.sci.SciLanguageHelper.getImplicitConstructor(com.elrevia.tg.sci.SciClass clazz)
        {
            return (com.elrevia.tg.sci.SciOperation) AsSciLanguageHelper.GetImplicitConstructor((SciClass) clazz);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.getNamespaceDeclPostfix(com.elrevia.tg.sci.SciNamespaceDeclaration nsd)
        {
            return AsSciLanguageHelper.GetNamespaceDeclPostfix((SciNamespaceDeclaration) nsd);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.getNewFileQualifiedName(com.elrevia.tg.sci.SciClass className, com.elrevia.tg.sci.SciNamespace dstNsp)
        {
            // The name comes from the class's own guess of its name after a paste into dstNsp;
            // className must be a SourceClass.
            return ((SourceClass)className).GuessNameAfterPaste((SciContainer)(SciNamespace)dstNsp);
        }

        com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciLanguageHelper.resolveType(com.elrevia.tg.sci.SciType t, com.elrevia.tg.sci.SciScope s)
        {
            // Type resolution through this interface throws NotSupportedException. The
            // name-and-scope resolveType of the Delphi helper interface is the one that resolves.
            throw new NotSupportedException("shouldn't be used for Delphi");
        }

        com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration com.elrevia.tg.sci.SciLanguageHelper.getClassPartConstraints(com.elrevia.tg.sci.SciClassPart classPart)
        {
            return new Elrevia.SCI.Impl.JSciEnum.SciTemplateConstraintEnumeration(AsSciLanguageHelper.GetClassPartConstraints((SciClassPart)classPart));
        }

        bool com.elrevia.tg.sci.SciLanguageHelper.hasClassParts()
        {
            return AsSciLanguageHelper.hasClassParts;
        }



        com.elrevia.tg.sci.SciNetAttributeSection com.elrevia.tg.sci.SciNetHelper.getAttributeSection(com.elrevia.tg.sci.SciObject anchor, bool before)
        {
            // A section that is not a SciNetAttributeSection comes back as null rather than
            // throwing.
            SciAttributeSection se = AsSciLanguageHelper.GetAttributeSection((SciObject)anchor, before);
            return se as com.elrevia.tg.sci.SciNetAttributeSection;
        }

        com.elrevia.tg.sci.SciNetAttributeSection com.elrevia.tg.sci.SciNetHelper.addAttributeSection(com.elrevia.tg.sci.SciObject anchor, bool before)
        {
            return  (com.elrevia.tg.sci.SciNetAttributeSection)AsSciLanguageHelper.AddAttributeSection((SciObject)anchor,before);
        }

        bool com.elrevia.tg.sci.SciNetHelper.canAddAttributeSection(com.elrevia.tg.sci.SciObject anchor, bool before)
        {
            return AsSciLanguageHelper.CanAddAttributeSection((SciObject)anchor, before);
        }

		
        int com.elrevia.tg.sci.SciNetHelper.getParameterPassingMode(com.elrevia.tg.sci.SciExpression argument)
        {
            return (int) AsSciLanguageHelper.GetParameterPassingMode((SciExpression)argument);
        }

        int com.elrevia.tg.sci.SciNetHelper.translateExpressionKind(com.elrevia.tg.sci.SciExpression expr)
        {
            // The expression's own kind is passed through unchanged.
            return expr.getKind();
        }

        #endregion

        #region com.elrevia.tg.sci.SciNetHelper Members


        com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciNetHelper.getAllAttributeSectionsPositions(com.elrevia.tg.sci.SciObject sciObj)
        {
            // The native range is wrapped in JTextPositions; an object without a source file
            // yields a wrapped default range.
            return new Elrevia.SCI.Impl.JTextPositions(AsSciLanguageHelper.GetAllAttributeSectionsPositions((SciObject)sciObj));
        }

        void com.elrevia.tg.sci.SciNetHelper.setAllAttributeSectionsText(com.elrevia.tg.sci.SciObject sciObj, string newText)
        {
            AsSciLanguageHelper.SetAllAttributeSectionsText((SciObject)sciObj, newText);
        }

        #endregion

        #region com.elrevia.tg.sci.SciDelphiHelper Members

        com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciDelphiHelper.getMainSourceFile(com.elrevia.tg.sci.SciProject proj)
        {
            return (com.elrevia.tg.sci.SciFile)GetMainSourceFile((SciProject)proj);
        }

        bool com.elrevia.tg.sci.SciDelphiHelper.isFromInterface(com.elrevia.tg.sci.SciElement elem)
        {
            return IsFromInterface((SciElement)elem);
        }

        string com.elrevia.tg.sci.SciDelphiHelper.getUnitName(com.elrevia.tg.sci.SciFile file)
        {
            return GetUnitName((SciFile)file);
        }

        com.elrevia.tg.sci.SciMember com.elrevia.tg.sci.SciDelphiHelper.getAccessorMember(com.elrevia.tg.sci.SciAccessor acc)
        {
            return (com.elrevia.tg.sci.SciMember)((SciDelphiHelper)this).GetAccessorMember((SciAccessor)acc);
        }

        bool com.elrevia.tg.sci.SciDelphiHelper.isOfObject(com.elrevia.tg.sci.SciDelegate deleg)
        {
            return ((SciDelphiHelper)this).IsOfObject((SciDelegate)deleg);
        }

        bool com.elrevia.tg.sci.SciDelphiHelper.isDelphiDotNet(com.elrevia.tg.sci.SciProject proj)
        {
            return ((SciDelphiHelper)this).IsDelphiDotNet((SciProject)proj);
        }
        
        string com.elrevia.tg.sci.SciDelphiHelper.getNewUnitPostfix(com.elrevia.tg.sci.SciProject proj)
        {
            return ((SciDelphiHelper)this).GetNewUnitPostfix((SciProject)proj);
        }

        int com.elrevia.tg.sci.SciDelphiHelper.getVarPastePosition(com.elrevia.tg.sci.SciCodeBlock blk)
        {
            return ((SciDelphiHelper)this).GetVarPastePosition((SciCodeBlock)blk);
        }

        string com.elrevia.tg.sci.SciDelphiHelper.getQualifiedTypeText(com.elrevia.tg.sci.SciType type, string replace_element)
        {
            return ((SciDelphiHelper)this).GetQualifiedTypeText((SciType)type, replace_element);
        }

        void com.elrevia.tg.sci.SciDelphiHelper.setAccessorsPastePolicy(com.elrevia.tg.sci.SciCompoundMember property, bool copy_accessors)
        {
            ((SciDelphiHelper)this).SetAccessorsPastePolicy((SciCompoundMember)property, "policyCopyAccessors", copy_accessors);
        }

        com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciDelphiHelper.resolveType(string name, com.elrevia.tg.sci.SciScope scope)
        {
            return(com.elrevia.tg.sci.SciElement)((SciDelphiHelper)this).ResolveType(name, (SciScope)scope);
        }

        com.elrevia.tg.sci.SciTextPositions[] com.elrevia.tg.sci.SciDelphiHelper.getDeletePositionsForLocalVars(com.elrevia.tg.sci.SciVariable[] localvars, bool keep_first_varsect)
        {
            // The cast relies on the native call returning an ArrayList. Each position is wrapped
            // as JTextPositions, in the same order.
            ArrayList sld = (ArrayList) ((SciDelphiHelper)this).GetDeletePositionsForLocalVars(localvars, keep_first_varsect);
            com.elrevia.tg.sci.SciTextPositions[] result = new com.elrevia.tg.sci.SciTextPositions[sld.Count];
            int t = 0;
            foreach(SciTextPositions p in sld)
            {
                result[t++] = new Elrevia.SCI.Impl.JTextPositions(p);
            }
           
            return result;

        }

        void com.elrevia.tg.sci.SciDelphiHelper.ensureForward(com.elrevia.tg.sci.SciObject anchor, com.elrevia.tg.sci.SciClass needed)
        {
            // Anchors that are not SourceObjects are ignored without error.
            if (anchor is SourceObject)
            {
                ForwardHelper.EnsureForward((SourceObject)(SciObject)anchor, (SciClass)needed);
            }
        }

        bool com.elrevia.tg.sci.SciDelphiHelper.isInlineType(com.elrevia.tg.sci.SciReference sciRef)
        {
            // Only inline enum types and inline record types count as inline.
            return sciRef is DelphiInlineEnumType || sciRef is DelphiInlineRecordType;
        }

        com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciDelphiHelper.getExpressionFromType(com.elrevia.tg.sci.SciType type)
        {
            // Picks the expression that each sized type carries: the string length, the array
            // dimension or the range. Any other type gives null.
            SciType se = (SciType)type;
            SciExpression e = null;

            if (se is DelphiStringReferenceType)
            {
                e = ((DelphiStringReferenceType)se).StringLengthExpression;
            }
            else if (se is DelphiArrayType)
            {
                e = ((DelphiArrayType)se).DimensionExpression;
            }
            else if (se is DelphiRangeType)
            {
                e = ((DelphiRangeType)se).RangeExpression;
            }

            return (com.elrevia.tg.sci.SciExpression)e;
        }

        #endregion

        #region SciLanguageHelper Members


        /// <summary>
        /// A compiled or parsed unit makes no type for a default instantiation, as the compiled unit's
        /// helper (DcuLanguageHelper) does not either.
        /// </summary>
        SciType SciLanguageHelper.GetDefaultType(SciProject project)
        {
            return null;
        }
        
        SciType SciLanguageHelper.MakeArrayType(SciType type, int rank)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IEnumerable SciLanguageHelper.GetParametrizedReferenceParamets(SciReference reference)
        {
            // Only SourceReferenceEx references expose parameters; other references give null.
            Ext.SourceReferenceEx se = reference as Ext.SourceReferenceEx;
            if (se != null)
            {
                return se.Parameters;
            }
            return null;
        }

        SciReference SciLanguageHelper.GetParametrizedReferenceName(SciReference reference)
        {
            // Only SourceReferenceEx references expose a reference name; other references give
            // null.
            Ext.SourceReferenceEx se = reference as Ext.SourceReferenceEx;
            if (se != null)
            {
                return se.ReferenceName;
            }
            return null;
        }

        SciReference SciLanguageHelper.GetReferenceLeftPartOfMemeberAccess(SciReference sciReference)
        {
            return null;
        }

        string SciLanguageHelper.GetReferenceNamespaceAliaseQualifier(SciReference sciReference)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        IEnumerable SciLanguageHelper.GetInheritances(SciClassPart cp)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        string SciLanguageHelper.GetQNByAlias(string alias)
        {
            // Searches the table's values linearly for an exact, case-sensitive match. For
            // example, "integer" gives "System.Int32", while "Integer" finds nothing and gives
            // null.
            foreach (string qn in fullNameMapDelphi.Keys)
            {

                if (fullNameMapDelphi[qn] as string == alias)
                {

                    return qn;
                }
            }
            return null;
        }

        string SciLanguageHelper.GetAliasByQN(string qn)
        {
            // Known full names map to their alias, for example "System.Int32" to "integer";
            // unknown names come back unchanged. qn must not be null, because Hashtable.Contains
            // throws ArgumentNullException on a null key.
            if (fullNameMapDelphi.Contains(qn))
            {
                return fullNameMapDelphi[qn] as string;
            }

            return qn;
        }

        SciInterfaceMemberList SciLanguageHelper.GetInterfaceMemberList(SciMember method)
        {
            return  null;
        }

        string SciLanguageHelper.ConvertToLanguageForm(SciType type, SciScope scope)
        {
            // Only the type's canonical text matters, and scope is not used. For example,
            // canonical "System.Boolean" gives "boolean".
            return AsSciLanguageHelper.GetAliasByQN(type.GetCanonicalText());
        }

        string SciLanguageHelper.ConvertToLanguageForm(SciElement element, SciScope scope)
        {
            // Elements are shown by their qualified name, whatever the scope.
            return element.QualifiedName;
        }

        System.Collections.IEnumerable SciLanguageHelper.EnumerateRealObjects(SciElement virtualElement)
        {
            // Each element stands for itself: the result is a one-element array holding it,
            // including when it is null.
            return new SciElement[]{virtualElement};
        }

        #endregion

        #region com.elrevia.tg.sci.SciLanguageHelper Members


        com.elrevia.tg.sci.enums.SciTypeEnumeration com.elrevia.tg.sci.SciLanguageHelper.getParametrizedReferenceParamets(com.elrevia.tg.sci.SciReference type)
        {
            return new Elrevia.SCI.Impl.JSciEnum.SciTypeEnumeration(AsSciLanguageHelper.GetParametrizedReferenceParamets((SciReference)type));
        }

        com.elrevia.tg.sci.SciReference com.elrevia.tg.sci.SciLanguageHelper.getParametrizedReferenceName(com.elrevia.tg.sci.SciReference reference)
        {
            return (com.elrevia.tg.sci.SciReference)AsSciLanguageHelper.GetParametrizedReferenceName((SciReference)reference);
        }

        com.elrevia.tg.sci.SciReference com.elrevia.tg.sci.SciLanguageHelper.getReferenceLeftPartOfMemeberAccess(com.elrevia.tg.sci.SciReference sciReference)
        {
            return (com.elrevia.tg.sci.SciReference)AsSciLanguageHelper.GetReferenceLeftPartOfMemeberAccess((SciReference)sciReference);
        }

        string com.elrevia.tg.sci.SciLanguageHelper.getReferenceNamespaceAliaseQualifier(com.elrevia.tg.sci.SciReference sciReference)
        {
            return AsSciLanguageHelper.GetReferenceNamespaceAliaseQualifier((SciReference)sciReference);
        }

        #endregion

        #region SciNetHelper Members


        com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciNetHelper.getInheritances(com.elrevia.tg.sci.SciClassPart cp)
        {
            return new Elrevia.SCI.Impl.JSciEnum.SciInheritanceEnumerationAdapter(AsSciLanguageHelper.GetInheritances((SciClassPart)cp));
        }

        com.elrevia.tg.sci.SciInterfaceMemberList com.elrevia.tg.sci.SciNetHelper.getInterfaceMemberList(com.elrevia.tg.sci.SciMember method)
        {
            return (com.elrevia.tg.sci.SciInterfaceMemberList)AsSciLanguageHelper.GetInterfaceMemberList((SciMember)method);
        }

        #endregion

        #region SciLanguageHelper Members
        com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciLanguageHelper.enumerateRealObjects(com.elrevia.tg.sci.SciElement virtualElement)
        {
            // The single-element array from the native member is wrapped in an element-enumeration
            // adapter.
            return new Elrevia.SCI.Impl.JSciEnum.SciElementEnumerationAdapter(AsSciLanguageHelper.EnumerateRealObjects((SciElement)virtualElement));
        }
        #endregion
    }
}
