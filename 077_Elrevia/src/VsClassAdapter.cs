using VbCodeEditor = Elrevia.SCI.Impl.VbCodeEditor;
#region

using System;
using System.Collections;
using Elrevia.SCI.VS;
#if SCI_OTHER_VERSION_NAMES
// that version's namespaces, which no part holds
using Elrevia.SCI.CSharp;
#endif
using com.tormera.openapi.sci.visitor;

using EnvDTE;

#endregion

internal partial class VsClassAdapter : SciElementAdapter,
	                            Elrevia.SCI.SciClass,
	                            Elrevia.SCI.SciScope,
	                            Elrevia.SCI.SciContainer,
	                            Elrevia.SCI.SciElement,
	                            Elrevia.SCI.SciObject,
	                            com.tormera.openapi.sci.SciClass,
	                            com.tormera.openapi.sci.SciScope,
	                            com.tormera.openapi.sci.SciContainer,
	                            com.tormera.openapi.sci.SciElement,
	                            com.tormera.openapi.sci.SciObject
{
	#region
	private ArrayList vbKeyword = null;
	#endregion
	#region constructor
	internal VsClassAdapter(String language, String text, String docComment)
		: base(language, text, docComment, Elrevia.SCI.SciElementKind.Class)
	{
	}
	
	internal VsClassAdapter(Elrevia.SCI.VS.ClsClass class_)
		: base(((Elrevia.SCI.VS.ClsElement)class_).SavePreviousQualifiedName(), Elrevia.SCI.VS.ClsUtil.GetDocComment(((Elrevia.SCI.VS.ClsObject)class_).GetCodeElement(), ((Elrevia.SCI.VS.ClsObject)class_).AsObject().Language))
	{
    // Only VB.NET collects the class's member names, used later to keep pasted member names
    // unique.
    if (this.LanguageName.Equals("vbnet"))
    {
      this.vbKeyword = Elrevia.SCI.VS.ClsUtil.GetMemberNameList(class_.CodeType());
    }
	}
  #endregion

	#region Elrevia.SCI.SciClass
  System.Collections.IEnumerable Elrevia.SCI.SciClass.Methods
	{
		get
		{
			return null;
		}
	}
  
  Elrevia.SCI.SciInheritanceList Elrevia.SCI.SciClass.ImplementsList
	{
		get
		{
			return null;
    }
  }
  
  System.Collections.IEnumerable Elrevia.SCI.SciClass.Inheritances
	{
		get
		{
			return null;
		}
	}

  System.Collections.IEnumerable Elrevia.SCI.SciClass.Members
	{
		get
		{
			return null;
		}
	}

  String Elrevia.SCI.SciClass.Namespace
	{
		get
		{
			return null;
		}
	}

  bool Elrevia.SCI.SciClass.IsSingleParted
	{
		get
		{
			return true;
		}
	}

  System.Collections.Generic.List<Elrevia.SCI.SciClassPart> Elrevia.SCI.SciClass.Parts
	{
		get
		{
			return null;
		}
	}

  System.Collections.IEnumerable Elrevia.SCI.SciClass.Fields
	{
		get
		{
			return null;
		}
	}

  Elrevia.SCI.SciInheritanceList Elrevia.SCI.SciClass.ExtendsList
	{
		get
		{
			return null;
		}
	}

  Elrevia.SCI.SciClass Elrevia.SCI.SciClass.ContainingClass
	{
		get
		{
			return null;
		}
	}

  System.Collections.IEnumerable Elrevia.SCI.SciClass.Classes
	{
		get
		{
			return null;
		}
	}

  Elrevia.SCI.SciNamespace Elrevia.SCI.SciClass.ContainingNamespace
	{
		get
		{
			return null;
		}
	}
	#endregion
	
	#region Elrevia.SCI.SciScope
  System.Collections.IEnumerable Elrevia.SCI.SciScope.DeclaredElements
	{
		get
		{
			return null;
		}
	}

	bool Elrevia.SCI.SciScope.IsDeleted
	{
		get
		{
			return false;
		}
	}
	
  void Elrevia.SCI.SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor, int expressionKind)
	{
		return;
	}

  void Elrevia.SCI.SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor)
	{
		return;
	}

  void Elrevia.SCI.SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor, int statementKind)
	{
		return;
	}

  void Elrevia.SCI.SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor)
	{
		return;
	}

  void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor vistior, Elrevia.SCI.SciElement referencedElement)
	{
		return;
	}

  void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
	{
		return;
	}
	#endregion

	#region Elrevia.SCI.SciContainer
  bool Elrevia.SCI.SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{
		return false;
	}

  Elrevia.SCI.SciObject Elrevia.SCI.SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
	{
		return null;
	}

  System.Collections.IEnumerable Elrevia.SCI.SciContainer.Objects
	{
		get
		{
			return null;
		}
	}
	#endregion

	/// <summary>
	/// Removes the properties a pasted VB.NET element must not carry for the target kind, e.g.
	/// access, static and name for a constructor. Other kinds pass through unchanged.
	/// </summary>
	private String getModifiedText(String text, Elrevia.SCI.SciElementKind kind)
	{
		switch (kind)
		{
			case Elrevia.SCI.SciElementKind.Constructor:
				text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.PropAccess);
        text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.Static);
        text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.PropName);
				break;
			case Elrevia.SCI.SciElementKind.Method:
#if SCI_OTHER_VERSION_NAMES
			// that version's FUNCTION: the same value as OPERATION (Method) above in 076
			case Elrevia.SCI.SciElementKind.FUNCTION:
#endif
				text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.PropAccess);
				text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.Static);
				break;
			case Elrevia.SCI.SciElementKind.Interface:
				text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.PropInitExp);
				text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.PropType);
				text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.PropAccess);
				text = VbCodeEditor.StripProperty(text, Elrevia.SCI.SciProperty.PropName);
				break;
		}
		return text;
	}

	/// <summary>
	/// The C# and VB.NET .NET counterpart: only operations and constructors are stripped; other
	/// kinds pass through.
	/// </summary>
	private String getModifiedNETText(String text, Elrevia.SCI.SciElementKind kind)
	{
	  switch(kind)
	  {
	    case Elrevia.SCI.SciElementKind.Method:
		    text = ClassCodeEditor.StripModifier(text, Elrevia.SCI.SciProperty.PropAccess);
		    break;
		  case Elrevia.SCI.SciElementKind.Constructor:
		    text = ClassCodeEditor.StripModifier(text, Elrevia.SCI.SciProperty.PropAccess);
		    text = ClassCodeEditor.StripModifier(text, Elrevia.SCI.SciProperty.PropName);
		    text = ClassCodeEditor.StripModifier(text, Elrevia.SCI.SciProperty.Static);
		    break;
	  }
	  return text;
	}

  internal EnvDTE.CodeElement CreateNestedElement(ClsFile file, ClsNamespace anchor, String beforename)
	{
	  String modifiedText;
	  EnvDTE.CodeElement fileElement = null;
	  
    // With a name set, the declared name in the text is replaced by beforename before pasting.
    if (this.name != null)
      modifiedText = this.getModifiedText(this.SourceText, beforename, ((Elrevia.SCI.SciElement)this.SciClass_Elrevia_SCI_Impl).Kind == Elrevia.SCI.SciElementKind.Delegate);
	  else
      modifiedText = this.SourceText;

    // Stripping uses the anchor's kind, not this element's own kind.
    modifiedText = this.getModifiedText(modifiedText, anchor.Kind);
	  fileElement = VbElementAdder.AddCodeAndGetLast(file.GetProjectItem(), modifiedText);
	  // Doc comments are applied only when the code model returned the new element.
	  if (!(fileElement == null))
	  {
      ClsUtil.SetDocComment(fileElement, this.DocComment, this.LanguageName);
	  }
	  return fileElement;
	}

  internal EnvDTE.CodeElement PasteNamespaceClass(ClsFile file, ClsNamespace anchor, String beforename)
  {
    String modifiedText;
    EnvDTE.CodeElement fileElement = null;
    // The target namespace is added to the file's code model and the class pasted into it.
    EnvDTE.CodeNamespace codeNamespace = LanguageFactory.CreateEventWriter(((ClsObject)anchor).AsObject().Language).AddNamespace(file.GetFileCodeModel(), ((Elrevia.SCI.SciElement)anchor.SavePreviousQualifiedName()).QualifiedName);
    if (this.name != null)
      modifiedText = this.getModifiedText(this.SourceText, beforename, ((Elrevia.SCI.SciElement)this.SciClass_Elrevia_SCI_Impl).Kind == Elrevia.SCI.SciElementKind.Delegate);
    else
      modifiedText = this.SourceText;
    modifiedText = this.getModifiedText(modifiedText, anchor.Kind);
    fileElement = LanguageFactory.CreateClassWriter(this.LanguageName).SciNamespasePasteSciClass(codeNamespace, modifiedText);
    if (!(fileElement == null))
    {
      // The name given by the code model right after pasting; it is compared with the name after
      // setName to decide whether members need renaming.
      String classname = fileElement.Name;
      ClsUtil.SetDocComment(fileElement, this.DocComment, this.LanguageName);
    }
    return fileElement;
  }
  
  // pasting NET code into NET file
  internal EnvDTE.CodeElement CreateNamespaceClass(ClsFile file, ClsNamespace anchor, String beforename)
  {
    // VB.NET takes the text-rewriting path and gets no rename afterwards.
    if (this.LanguageName.Equals("vbnet"))
      return this.PasteNamespaceClass(file, anchor, beforename);

    String modifiedText;
    EnvDTE.CodeElement fileElement = null;
    EnvDTE.CodeNamespace codeNamespace = LanguageFactory.CreateEventWriter(((ClsObject)anchor).AsObject().Language).AddNamespace(file.GetFileCodeModel(), ((Elrevia.SCI.SciElement)anchor.SavePreviousQualifiedName()).QualifiedName);
    modifiedText = this.getModifiedNETText(this.SourceText, anchor.Kind);
    fileElement = LanguageFactory.CreateClassWriter(this.LanguageName).SciNamespasePasteSciClass(codeNamespace, modifiedText);
    if (!(fileElement == null))
    {
      String classname = fileElement.Name;
      ClsUtil.SetDocComment(fileElement, this.DocComment, this.LanguageName);
      
      // Start point, code model and kind are saved before the rename because they are what locates
      // the class again afterwards.
      EnvDTE.TextPoint tp = fileElement.StartPoint;
      EnvDTE.FileCodeModel fcm = fileElement.ProjectItem.FileCodeModel;
      EnvDTE.vsCMElement tempElementKind = fileElement.Kind;

      this.setName((EnvDTE.CodeType)fileElement, beforename);
      file.RefreshFromProjectItem();

      // The earlier element reference goes stale once setName and RefreshFromProjectItem change
      // the file, so the class is looked up again by its saved start point and kind.
      fileElement = fcm.CodeElementFromPoint(tp, tempElementKind);
      // Only C# gets constructor and destructor renaming here, and only when setName actually
      // changed the class name.
      if ("csharp".Equals(this.LanguageName) && !(classname.Equals(fileElement.Name)))
      {
        this.renameChildren((EnvDTE.CodeType)fileElement, classname);
      }
      // renameChildren edits members, so the element is fetched once more from the same point to
      // return a current reference.
      fileElement = fcm.CodeElementFromPoint(tp, tempElementKind);
    }
    return fileElement;
  }
  // pasting JAVA code into NET file
  internal EnvDTE.CodeElement CreateClassElement(ClsFile file, ClsNamespace anchor, String beforename)
  {
    // VB.NET pastes through text rewriting without the rename and member fix-up below.
    if (this.LanguageName.Equals("vbnet"))
      return this.CreateNestedElement(file, anchor, beforename);

    String modifiedText;
    EnvDTE.CodeElement fileElement;
    
    modifiedText = this.getModifiedNETText(this.SourceText, anchor.Kind);
    fileElement = VbElementAdder.AddCodeAndGetLast(file.GetProjectItem(), modifiedText);
    if (!(fileElement == null))
    {
      String classname = fileElement.Name;
      ClsUtil.SetDocComment(fileElement, this.DocComment, this.LanguageName);

      EnvDTE.TextPoint tp = fileElement.StartPoint;
      EnvDTE.FileCodeModel fcm = fileElement.ProjectItem.FileCodeModel;
      EnvDTE.vsCMElement tempElementKind = fileElement.Kind;
      this.setName((EnvDTE.CodeType)fileElement, beforename);
      file.RefreshFromProjectItem();

      // Edit events are suppressed only around the lookup and resumed in finally, so a failing
      // lookup never leaves them switched off.
      EditSuppression.Suppress();
      try
      {
        fileElement = fcm.CodeElementFromPoint(tp, tempElementKind);
      }
      finally
      {
        EditSuppression.Resume();
      }
      // Unlike CreateNamespaceClass, this checks the anchor's language and does not compare names
      // first; renameChildren returns early when the name is unchanged.
      if (((ClsObject)anchor).AsObject().Language.Equals("csharp"))
      {
        this.renameChildren((EnvDTE.CodeType)fileElement, classname);
      }
	  // Fetched again because renameChildren may have edited member names since the last lookup.
	  fileElement = fcm.CodeElementFromPoint(tp, tempElementKind);
    }
    return fileElement;
  }
  
  
	/// <summary>
	/// Splices a new name into the declaration text between the span reported by GetNameSpan, e.g.
	/// "class A {}" with span 6..7 and name "B" gives "class B {}".
	/// </summary>
	private String getModifiedText(String text, String classname, bool isDelegate)
	{
		int insertStart,insertEnd;
		VbCodeEditor.GetNameSpan(text,isDelegate,out insertStart,out insertEnd);
		return text.Substring(0, insertStart) + classname+ text.Substring(insertEnd);
	}

  // check for constructor and destructor
  private void renameChildren(EnvDTE.CodeType fileElement, String classname)
  {
    // Nothing to do when the class kept its name, which also avoids renaming members that merely
    // match it.
    if (classname.Equals(fileElement.Name))
      return;
    foreach (EnvDTE.CodeElement ce in fileElement.Members)
    {
      // A member carrying the old class name is taken as a constructor, and "~" plus the old name
      // as a destructor; both follow the new name, e.g. Foo and ~Foo become Bar and ~Bar.
      if (ce.Name.Equals(classname))
        ce.Name = fileElement.Name;
      else if (ce.Name.Equals("~" + classname))
        ce.Name = "~" + fileElement.Name;
    }
  }
  
  /// <summary>
  /// Joins a qualifier and a name with a dot; an empty qualifier yields the name unchanged.
  /// </summary>
  private String getModifiedText(String language, String name)
  {
    if ("".Equals(language))
      return name;
    return language + "." + name;
  }

  /// <summary>
  /// A null name or the current name means no rename. Failures from the type resolver are
  /// swallowed, so the element keeps the name it was pasted with.
  /// </summary>
  private void setName(EnvDTE.CodeType ce, String name)
  {
    if (name == null)
      return;
    if (name.Equals(ce.Name))
      return;

    try
    {
      LanguageFactory.CreateTypeResolver(this.LanguageName).SetName(ce, name);
    }
    catch
    { }
  }
  
  /// <summary>
  /// A null name is never contained; items are compared by ordinal string equality.
  /// </summary>
  private bool contains(String name, ArrayList list)
  {
	if (name == null)
	   return false;
	 foreach (String item in list)
	 {
	   if (name.Equals(item))
	     return true;
	 }
	 return false;
  }

  internal EnvDTE.CodeElement CreateMemberElement(ClsClass _class)
  {
    String safeName;
    String modifiedText;

    if (this.name != null)
    {
      // The member name is made safe against the target class and, for VB.NET, against the member
      // names collected in the constructor.
      safeName = ClsUtil.GetSafeMemberName(this.name, _class, this.vbKeyword);
      modifiedText = this.getModifiedText(this.SourceText, safeName, ((Elrevia.SCI.SciElement)this.SciClass_Elrevia_SCI_Impl).Kind == Elrevia.SCI.SciElementKind.Delegate);
    }
    else
      modifiedText = this.SourceText;

    modifiedText = this.getModifiedText(modifiedText, _class.Kind);

    EnvDTE.CodeElement ce = LanguageFactory.CreateTypeResolver(this.LanguageName).SciClassPasteSciMember(_class.CodeType(), modifiedText);
	  if (ce != null)
	  {
	    String memberName = ce.Name;
      ClsUtil.SetDocComment(ce, this.DocComment, this.LanguageName);
    }

    // Members pasted into an interface are set to public.
    if (_class.Kind == Elrevia.SCI.SciElementKind.Interface)
    {
      // Adjust the access modifier (the new operation get the same access modifier as its interface)
      LanguageFactory.CreateTypeResolver(this.LanguageName).SetAccessModifier((EnvDTE.CodeType)ce, Elrevia.SCI.SciProperty.Public);
    }

    return ce;
  }

  internal EnvDTE.CodeElement CreateMemberByKind(ClsClass _class)
  {
    if ("vbnet".Equals(this.LanguageName))
      return this.CreateMemberElement(_class);

    String modifiedText;
	 
    EnvDTE.CodeElement ce;
    String tempName;
    EnvDTE.ProjectItem pi;
    EnvDTE.TextPoint tp;
    EnvDTE.vsCMElement tempElementKind;
    
    switch (_class.CodeKind())
    {
      case EnvDTE.vsCMElement.vsCMElementClass:
      case EnvDTE.vsCMElement.vsCMElementInterface:
      case EnvDTE.vsCMElement.vsCMElementStruct:
      case EnvDTE.vsCMElement.vsCMElementModule: 
 	      modifiedText = this.getModifiedNETText(this.SourceText, _class.Kind); 
		    ce = LanguageFactory.CreateTypeResolver(this.LanguageName).SciClassPasteSciMember(_class.CodeType(), modifiedText);
		    // Doc comments are set only when the pasted element is a type.
		    if (ce is EnvDTE.CodeType)
		      ClsUtil.SetDocComment(ce, this.DocComment, this.LanguageName);
		      
		    // When the pasted member clashes with an existing name in the class, it gets a
		    // generated unique name.
		    if (!SciElementAdapter.IsNameAvailable(ce.Name, ce, _class.CodeType()))
		    {
		      tempName = SciElementAdapter.GenerateUniqueName(ce, _class.CodeType());
		      pi = ce.ProjectItem;
		      tp = ce.StartPoint;
		      tempElementKind = ce.Kind;

          // Renaming invalidates ce, so it is fetched again from its saved project item, start
          // point and kind.
          LanguageFactory.CreateTypeResolver(this.LanguageName).SetName((EnvDTE.CodeType)ce, tempName);
          // the element has changed, so get it again
          ce = pi.FileCodeModel.CodeElementFromPoint(tp, tempElementKind);
        }
        return ce;
    }
    // Only class, interface, struct and module targets accept members; any other kind gives null.
    return null;
  }
  
  // the name may occur at most once and must be a safe file name
  public static bool IsValidClassName(String name, EnvDTE.CodeElements codeelements, EnvDTE.Project project)
  {
    // A name that appears more than once among the elements is invalid; exactly one occurrence is
    // allowed.
    if (VsClassAdapter.CountNamedElements(codeelements, name) > 1)
      return false;
    
    ClsUtil.GetProjectDefaultDir(project);
    
    if (!ClsUtil.IsSafeFileName(name, ClsUtil.getLanguage(project.CodeModel.Language), project))
      return false;
    return true;
  }
  //
  // Count the number of occurrences of a given name in the specified codeelementsobject.
  // @param codeelements - the code element to search.
  // @param name - The name for which to search.
  // @return - the number of matches found
  //
  public static int CountNamedElements(EnvDTE.CodeElements codeelements, String name)
  {
    // Counts exact, case-sensitive matches of name among the elements.
    int fCount = 0;
    foreach (EnvDTE.CodeElement ce in codeelements)
    {
      if (ce.Name.Equals(name))
        fCount++;
    }
    return fCount;
  }

  //
  // java container extension breaking type consistency to java
  //
  com.tormera.openapi.sci.@enum.SciInheritanceEnumeration com.tormera.openapi.sci.SciClass.inheritances()
  {
    // The Java-facing members wrap the .NET-facing implementations in enumeration adapters or cast
    // them across the two interface families.
    return new SciInheritanceEnumerationAdapter(this.SciClass_Elrevia_SCI_Impl.Inheritances);
  }

  com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciClass.getContainingNamespace()
  {
    return (com.tormera.openapi.sci.SciNamespace)(object)this.SciClass_Elrevia_SCI_Impl.ContainingNamespace;
  }

  com.tormera.openapi.sci.@enum.SciAttributeEnumeration com.tormera.openapi.sci.SciClass.attributes()
  {
    return new SciAttributeEnumerationAdapter(this.SciClass_Elrevia_SCI_Impl.Fields);
  }

  com.tormera.openapi.sci.SciInheritanceList com.tormera.openapi.sci.SciClass.getImplementsList()
  {
    return (com.tormera.openapi.sci.SciInheritanceList)(object)this.SciClass_Elrevia_SCI_Impl.ImplementsList;
  }

  com.tormera.openapi.sci.SciInheritanceList com.tormera.openapi.sci.SciClass.getExtendsList()
  {
    return (com.tormera.openapi.sci.SciInheritanceList)(object)this.SciClass_Elrevia_SCI_Impl.ExtendsList;
  }

  com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciClass.getContainingClass()
  {
    return (com.tormera.openapi.sci.SciClass)(object)this.SciClass_Elrevia_SCI_Impl.ContainingClass;
  }

  com.tormera.openapi.sci.@enum.SciClassEnumeration com.tormera.openapi.sci.SciClass.innerClasses()
  {
    return new SciClassEnumerationAdapter(this.SciClass_Elrevia_SCI_Impl.Classes);
  }

  com.tormera.openapi.sci.@enum.SciOperationEnumeration com.tormera.openapi.sci.SciClass.operations()
  {
    return new SciOperationEnumerationAdapter(this.SciClass_Elrevia_SCI_Impl.Methods);
  }

  com.tormera.openapi.sci.@enum.SciMemberEnumeration com.tormera.openapi.sci.SciClass.members()
  {
    return new SciMemberEnumerationAdapter(this.SciClass_Elrevia_SCI_Impl.Members);
  }

  bool com.tormera.openapi.sci.SciScope.isDeleted()
  {
    return this.SciScope_Elrevia_SCI_Impl.IsDeleted;
  }

  com.tormera.openapi.sci.@enum.SciElementEnumeration com.tormera.openapi.sci.SciScope.declaredElements()
  {
    return new SciElementEnumerationAdapter(this.SciScope_Elrevia_SCI_Impl.DeclaredElements);
  }

  void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor, com.tormera.openapi.sci.SciElement referencedElement)
  {
    ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
    // The Java visitor is wrapped in a proxy so the .NET visit methods can call it.
    this.SciScope_Elrevia_SCI_Impl.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)(object)referencedElement);
  }

  void com.tormera.openapi.sci.SciScope.visitReferences(com.tormera.openapi.sci.visitor.SciReferenceVisitor visitor)
  {
    ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
    this.SciScope_Elrevia_SCI_Impl.VisitReferences(proxy.ReferenceVisitor);
  }

  void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor, int statementKind)
  {
  }

  void com.tormera.openapi.sci.SciScope.visitStatements(com.tormera.openapi.sci.visitor.SciStatementVisitor visitor)
  {
  }

  void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
  {
  }

  void com.tormera.openapi.sci.SciScope.visitExpressions(com.tormera.openapi.sci.visitor.SciExpressionVisitor visitor)
  {
  }
 
  com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
  {
    return (com.tormera.openapi.sci.SciObject)(object)this.SciContainer_Elrevia_SCI_Impl.Paste((Elrevia.SCI.SciObject)(object)@object, (Elrevia.SCI.SciObject)(object)anchor, before);
  }

  bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object, com.tormera.openapi.sci.SciObject anchor, bool before)
  {
    return this.SciContainer_Elrevia_SCI_Impl.CanPaste((Elrevia.SCI.SciObject)(object)@object, (Elrevia.SCI.SciObject)(object)anchor, before);
  }

  com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
  {
    return new SciObjectEnumerationAdapter(this.SciContainer_Elrevia_SCI_Impl.Objects);
  }

  //
  // C#(.NET) extension breaking type consistency to java(jsci)
  //
  [System.Runtime.CompilerServices.SpecialName]
  private Elrevia.SCI.SciClass SciClass_Elrevia_SCI_Impl
  {
    get { return this; }
  }

  [System.Runtime.CompilerServices.SpecialName]
  private Elrevia.SCI.SciContainer SciContainer_Elrevia_SCI_Impl
  {
    get { return this; }
  }

  [System.Runtime.CompilerServices.SpecialName]
  private Elrevia.SCI.SciScope SciScope_Elrevia_SCI_Impl
  {
    get { return this; }
  }
}
