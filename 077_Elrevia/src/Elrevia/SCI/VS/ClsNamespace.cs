/*
 * Presents a Visual Studio code-model namespace (EnvDTE.CodeNamespace) as a SCI namespace element,
 * and also supports an "arrival" state in which the namespace carries its own parent and name
 * instead of a bound code element. Arrival namespaces and arrival types are kept in the parent's
 * GetPreviousQualifiedName() collection. BindToCodeNamespace and addClass move them onto real code
 * namespaces once a type is pasted in, while associateWithParent and TryToSwitchInArivalState move
 * empty namespaces back into arrival state. A rename runs SetName, then Rename, then
 * setChildrenQNs: these rewrite the declarations in each project item and re-point every child
 * wrapper, matched by its name relative to the old qualified name. Paste sends each kind of object
 * to an add overload, which creates a project item, writes a namespace declaration into it and
 * adds the type's code; Classes, Namespaces and Objects merge code-model members with the arrival
 * children.
 */
using System;
using System.Collections;

namespace Elrevia.SCI.VS
{
  /// <summary>
  /// Namespace element backed by the Visual Studio code model.
  /// </summary>
  public partial class ClsNamespace: ClsElement,SciNamespace,SciElement,SciObject,SciContainer,com.tormera.openapi.sci.SciNamespace,com.tormera.openapi.sci.SciContainer,com.tormera.openapi.sci.SciElement,com.tormera.openapi.sci.SciObject
  {
    /// <summary>
    /// qualified name separator
    /// </summary>
	public const string SEPARATOR = ".";

    /// <summary>
    /// Name used by GetName and getQualifiedName while IsArrival holds; its accessors throw
    /// InvalidOperationException otherwise, and Delete resets it to null.
    /// </summary>
    string m_ArrivalName=null;
    /// <summary>
    /// Parent that ParentSciObject returns in arrival state; this namespace is listed in that
    /// parent's GetPreviousQualifiedName() collection.
    /// </summary>
    ClsNamespace m_ParentArrivalNamespace=null;

    /// <summary>
    /// inernal constructor
    /// </summary>
    /// <param name="clsProject">parent Project</param>
    /// <param name="codeNamespace">corespomded CodeModel element</param>
    internal ClsNamespace(IDependencyProject clsProject, EnvDTE.CodeNamespace codeNamespace) : base(clsProject,(EnvDTE.CodeElement)codeNamespace)
    {}

    /// <summary>
    /// internal constructor
    /// </summary>
    internal ClsNamespace()
    {
    }

    /// <summary>
    /// sets the containing Arrival Namespace and the arrival name
    /// </summary>
    /// <param name="_clsParentNamespace"> containing Arrival Namespace</param>
    /// <param name="_arrivalName">part of the qualified name of the Arrival Namespace which remains after this operation</param>
    internal void SetArrivalParentAndName(ClsNamespace _clsParentNamespace,string _arrivalName)
    {
      // Both setters throw unless IsArrival already holds, so this is callable only on an arrival
      // namespace.
      setParentArrivalNamespace(_clsParentNamespace);
      setArrivalName(_arrivalName);
    }

    /// <summary>
    /// make ClsNamespace to be arival 
    /// </summary>
    /// <param name="parentNamespace">that will became parent</param>
    /// <param name="arrivalName">that will be, when UpdateQualifiedName called</param>
    /// <returns>see immediate result</returns>
    /// <exception>if this namespaace is not arival and have members</exception>
    /// <seealso cref="Elrevia.SCI.VS.ClsNamespace.IsArrival"/>
    protected internal ClsNamespace associateWithParent(ClsNamespace parentNamespace,string arrivalName)
    {
      // The arrival branch re-parents in place: it stores parent and name, takes over the parent's
      // site, recomputes the qualified name and registers itself as an arrival child of the new
      // parent.
      if(IsArrival)
      {
        setParentArrivalNamespace(parentNamespace);
        setArrivalName(arrivalName);
        // The ClsObject-level site is the object later used for FindFile, FindSciElement and
        // similar lookups, so the namespace is moved into the parent's project.
        base.SetElementSite(((ClsObject)parentNamespace).GetElementSite());
		// Comes after both setters because the arrival qualified name is built by
		// makeQualifiedName from m_ArrivalName and the parent's qualified name; e.g. parent "A"
		// and name "B" give "A.B".
		UpdateQualifiedName();
        ((ClsElement)getParentArrivalNamespace()).GetPreviousQualifiedName().Add(this);
        return this;
      }
      else
      {
        // A bound namespace with more than one wrapped member is rejected with an exception; with
        // zero or one member it drops its code element and becomes an arrival child.
        if (NamespaceElement2.WrapElements(GetElementSite().Members,GetElementSite(),((ClsObject)this).AsObject().Language).Count>1)
        throw new Exception("namespace can by arival only if have no araival members (submembers)");
        
        // The setters that follow throw unless IsArrival holds by then, so the code element is
        // cleared before they run.
        ClearCodeElement();
        
        setParentArrivalNamespace(parentNamespace);
        setArrivalName(arrivalName);
        ((ClsElement)getParentArrivalNamespace()).GetPreviousQualifiedName().Add(this);
        return this;
      }
    }

    /// <summary>
    /// sets the new code element
    /// </summary>
    /// <param name="clsElementSite">element site</param>
    /// <param name="codeElement">new code element</param>
    internal override ClsObject AssociateWith(IDependencyProject clsElementSite, EnvDTE.CodeElement codeElement)
    {
      return base.AssociateWith(clsElementSite,codeElement);
    }

    /// <summary>
    /// adjusts the namespace to the new code element
    /// </summary>
    /// <param name="codeElement">new code element</param>
    /// <returns>previous codeElement</returns>
    public override ClsObject adjustFor(EnvDTE.CodeElement codeElement)
    {
      // Passes straight to the base; Rename and setChildrenQNs use it to re-point wrappers at
      // their renamed code elements.
      return base.adjustFor(codeElement);
    }

    /// <summary>
    /// deletes the element
    /// </summary>
    internal override void Delete()
    {
      // Every child listed by Objects, which covers code members and arrival children, is deleted
      // before the namespace itself; SavePreviousQualifiedName returns this, so the cast reaches
      // this class's own Objects.
      foreach(SciElement clsElement in ((SciContainer)this.SavePreviousQualifiedName()).Objects)
      {
        ((SciObject)clsElement).Delete();
      }
      base.Delete();
      m_ArrivalName=null;
    }

    /// <summary>
    /// returns the code model namespace assotiated with this namespace
    /// </summary>
    /// <returns></returns>
    internal new EnvDTE.CodeNamespace GetElementSite()
    {
      // Returns null while no code element is bound; CodeMembers and GetCodeElement check for that
      // case.
      return (EnvDTE.CodeNamespace)((ClsObject)this).GetCodeElement();
    }
    /// <summary>
    /// Binding a code element turns an arrival namespace into a real one, so it is first taken out
    /// of its arrival parent's collection, while getParentArrivalNamespace still accepts the call.
    /// </summary>
    internal void CodeNamespace(EnvDTE.CodeNamespace _codeNamespace)
    {
      if(IsArrival)
      {
        ((ClsElement)getParentArrivalNamespace()).GetPreviousQualifiedName().Remove(this);
      }
      base.BindCodeElement((EnvDTE.CodeElement)_codeNamespace);
    }
    
    /// <summary>
    /// Arrival namespaces have no source text, so they are only dropped from the arrival
    /// collection; bound namespaces lose their declarations through RemoveNamespace, and every
    /// other member is treated as a ClsClass.
    /// </summary>
    internal override void RemoveMemeber(ClsElement clsElement)
    {
      if(clsElement is ClsNamespace)
      {
        if(((ClsNamespace)clsElement).IsArrival)
        {
          base.GetPreviousQualifiedName().Remove(clsElement);
        }
        else RemoveNamespace((ClsNamespace)clsElement);
      }
      else RemoveClass((ClsClass)clsElement); 
    }

    /// <summary>
    /// Removes a namespace from the source: it gathers all of the declarations and inheritances
    /// first, then deletes the text ranges, deletes the files left empty, and finally marks members
    /// and inheritances deleted.
    /// </summary>
    private void RemoveNamespace(ClsNamespace clsNamespace)
    {
      string parentQualifiedName = clsNamespace.getQualifiedName();
      ArrayList namespaces = new ArrayList();

      // The namespace-level GetCodeElement returns the distinct project items that hold its types,
      // not a code element.
      ICollection projectItems =clsNamespace.GetCodeElement();
      foreach(EnvDTE.ProjectItem projectItem in projectItems)
      {
        // Every declaration of the qualified name in each project item is collected, because one
        // namespace can be declared in several files.
        namespaces.AddRange(ClsUtil.GetNamespaceElements(projectItem,parentQualifiedName));
      }

      // The ClsElement-level GetCodeElement returns the wrapped child elements, which are marked
      // deleted at the end.
      ArrayList members = ((ClsElement)clsNamespace).GetCodeElement();
      // Inheritances of member classes are captured before any text is removed so they can be
      // marked deleted together with the members.
      ArrayList inheritances= new ArrayList();
      foreach(ClsElement clsElement in members)
      {
        if(clsElement is SciClass)
        {
          foreach(SciInheritance inheritance in ((SciClass)clsElement).Inheritances)
          {
            inheritances.Add(inheritance);
          }
        }
      }

      // All TextRangeEditor objects are obtained in one loop and deleted in a second one, so no
      // range is requested after other text has been removed.
      ArrayList declarations = new ArrayList();
      foreach(EnvDTE.CodeNamespace codeNamespace in namespaces) 
        declarations.Add(LanguageFactory.CreateClassWriter(((ClsObject)this).GetElementSite().Language).RemoveNamespaceDeclaration(codeNamespace));

      foreach(TextRangeEditor codeChange in declarations) 
        codeChange.DeleteRange();

      // A project item that the removal left empty loses its file wrapper, which is looked up by
      // the item's file name.
      foreach(EnvDTE.ProjectItem projectItem in projectItems)
      {
        if(ClsUtil.ProjectItemIsEmpty(projectItem))
          ((SciObject)((ClsObject)this).GetElementSite().FindFile(ClsProject.GetFileName(projectItem))).Delete();
      }

      foreach(ClsElement clsElement in members)
      {
        clsElement.MarkDeleted();
      }

      foreach(ClsInheritance clsInheritance in inheritances)
      {
        clsInheritance.MarkDeleted();
      }            
    }

    /// <summary>
    /// removes the class from the namespace and from its source file
    /// </summary>
    /// <param name="cls"></param>
    protected virtual void RemoveClass(ClsClass cls)
    {
      // Removes one type: it deletes either the whole enclosing namespace block or just the type's
      // text, then drops the file if it is no longer needed and prunes the arrival list.
      EnvDTE.CodeElement codeElement=((ClsObject)cls).GetCodeElement();
      EnvDTE.CodeNamespace codeNamespace=null;
      // In VB the containing namespace is always looked up; in other languages only when the
      // type's namespace string is non-empty. Lookup exceptions are swallowed and leave
      // codeNamespace null.
      if("vbnet".Equals(((ClsObject)this).AsObject().Language))
      {
        try{codeNamespace=((EnvDTE.CodeType)codeElement).Namespace;}catch(Exception e){e.ToString();}
      }
      else if(!cls.GetElementSite().Namespace.Equals(string.Empty))
      {
        try{codeNamespace=((EnvDTE.CodeType)codeElement).Namespace;}catch(Exception e){e.ToString();}
      }
      EnvDTE.ProjectItem containingProjectItem=codeElement.ProjectItem;
      // When the type is the namespace's only member, the whole declaration is deleted so no empty
      // namespace block is left behind.
      if(codeNamespace!=null && codeNamespace.Members.Count==1)
      {
        // the namespace holds only this class: remove the whole declaration
        LanguageFactory.CreateClassWriter(((ClsObject)this).GetElementSite().Language).RemoveNamespaceDeclaration(codeNamespace).DeleteRange();
      }
      else // using doc comment reset
      {
        // The doc comment is reset to "<doc/>" between BeginEdit and Resume, with failures
        // ignored, and then the element's text is deleted.
        EditSuppression.BeginEdit(containingProjectItem);
        try
        {
          try{ClsUtil.SetDocComment(codeElement,"<doc/>",((ClsObject)this).AsObject().Language);}
          catch{}
        }
        finally
        {
          EditSuppression.Resume();
        }
        CodeEditHelper.DeleteElementText(codeElement);
      }
      
      string path;
      // Files are dropped differently per language: VB deletes the file only when the project item
      // is now empty, C# when the ClsFile's retrieveIfMainClass returns true.
      if("vbnet".Equals(((SciObject)this.SavePreviousQualifiedName()).Language))
      {
        if(ClsUtil.ProjectItemIsEmpty(containingProjectItem))
        {
          path=ClsProject.GetFileName(containingProjectItem);
          ((SciObject)((ClsObject)this).GetElementSite().FindFile(path)).Delete();          
        }
      }
      else if("csharp".Equals(((SciObject)this.SavePreviousQualifiedName()).Language))
      {
        path=ClsProject.GetFileName(containingProjectItem);
        SciFile file=((ClsObject)this).GetElementSite().FindFile(path);
        if(file is ClsFile && ((ClsFile)file).retrieveIfMainClass()) 
          ((SciObject)file).Delete();
      }
      // A type that was held as an arrival child must also leave that list, or Classes would keep
      // listing it.
      if(IsArrival && base.GetPreviousQualifiedName().Contains(cls))
      {
          base.GetPreviousQualifiedName().Remove(cls);          
      }

    }

    /// <summary>
    /// turns the namespace into an arrival namespace when it has no code members
    /// </summary>
    internal virtual void TryToSwitchInArivalState()
    {
      // Stops at the first wrapped member. With none, this namespace becomes an arrival child of
      // its parent under its current Name, and the same check then runs on the parent, so a chain
      // of empty ancestors collapses upward until one with members is reached.
      bool empty=true;
	  foreach(EnvDTE.CodeElement codeElement in CodeMembers)
	  {
		empty=false; break;
	  }
      if(empty) 
      {
		// SavePreviousQualifiedName returns this, so the name passed is this namespace's own Name.
		associateWithParent((ClsNamespace)this.ParentSciObject, base.SavePreviousQualifiedName().Name);
		((ClsNamespace)this.ParentSciObject).TryToSwitchInArivalState();
      }
    }

    /// <summary>
    /// Resolves the parent. In arrival state it is the stored parent; an empty qualified name means
    /// the root, which has none; otherwise it follows the code model's Parent. Any other parent
    /// type throws.
    /// </summary>
    internal override SciObject ParentSciObject
    {
      get
      {
        if(IsArrival) return m_ParentArrivalNamespace;
        else 
        {
          if(getQualifiedName().Equals(string.Empty)) return null;
          
          // A nested code namespace maps to the project's namespace wrapper of the same qualified
          // name, which GetOrCreateNamespace creates if needed.
          object obj=this.GetElementSite().Parent;
          if(obj is EnvDTE.CodeNamespace)
          {
            string qualifiedName=ClsProject.GetQualifiedName((EnvDTE.CodeElement)obj);
            return ((ClsProject)((ClsObject)this).GetElementSite()).GetOrCreateNamespace(qualifiedName);
          }
          if(obj is EnvDTE.CodeModel)
          {
            // A top-level VB namespace is placed under the namespace named by ReadDefaultNamespace
            // for the model's parent; other languages use the project's RootNamespace.
            if(((ClsObject)this).AsObject().Language.Equals("vbnet"))
            {
              string qualifiedName=ProjectDefaultNamespace.ReadDefaultNamespace(((EnvDTE.CodeModel)obj).Parent);
              return ((ClsObject)this).GetElementSite().FindNamespace(qualifiedName);
            }
            else return ((ClsObject)this).GetElementSite().RootNamespace;
          }
          throw new Exception("unexpected CodeNamespace.Parent type");
        }
      }
    }

    /// <summary>
    /// The four accessors below share one guard: they throw InvalidOperationException outside
    /// arrival state.
    /// </summary>
    private ClsNamespace getParentArrivalNamespace()
    {
      if(!IsArrival) throw new InvalidOperationException("Not Arrival state.");
      return m_ParentArrivalNamespace;
    }
    
    private void setParentArrivalNamespace(ClsNamespace _NamespaceImpl)
    {
      if(!IsArrival) throw new InvalidOperationException("Not Arrival state.");
      m_ParentArrivalNamespace=_NamespaceImpl;
    }
    private string getArrivalName()
    {
      if(!IsArrival) throw new InvalidOperationException("Not Arrival state.");
      return m_ArrivalName;
    }
    
    private void setArrivalName(string value)
    {
      if(!IsArrival) throw new InvalidOperationException("Not Arrival state.");
      m_ArrivalName=value;
    }

    /// <summary>
    /// Returns this typed as SciNamespace; the file calls it to reach interface members such as
    /// Classes, Name, Language and ParentNamespace.
    /// </summary>
    internal new SciNamespace SavePreviousQualifiedName()
    {
      return this;
    }
    
    // physcal ops ***************************************

    public override bool CanSetName(string name) 
    {
      // Names starting with "@" or "[" are refused without recording a reason; each later check
      // sets whyLastCanReturnsFalse before it returns false.
      if(name.StartsWith("@") || name.StartsWith("["))
      {
        return false;
      }

      // The check runs on the qualified name the namespace would get; e.g. parent "A.B" and name
      // "C" test whether "A.B.C" already exists in the project.
      string fullName=makeQualifiedName(name);
      
      if(((ClsObject)this).GetElementSite().Contains(fullName))
      {
        whyLastCanReturnsFalse="CanSetName: Namespace with QN="+fullName+" already exist in the parent project.";
        return false;
      }
      
      if(ClsUtil.IsKeyword(name,((SciObject)this.SavePreviousQualifiedName()).Language))
      {
        whyLastCanReturnsFalse="CanSetName: The new name "+name+" is keyword.";
        return false;
      }

      if(!(((ClsObject)this).GetElementSite().IsValidID(name)))
      {    
        whyLastCanReturnsFalse="CanSetName: The new name "+name+" is not valid ID.";
        return false;
      }
      return true;
    }

    public override SciElementKind Kind { get {return SciElementKind.Namespace;} }

    /// <summary>
    /// A bound namespace reads its name from the code namespace; an arrival one uses m_ArrivalName,
    /// which may be null.
    /// </summary>
    protected override string GetName() 
    {
      if(!IsArrival) return this.GetElementSite().Name;
      else return m_ArrivalName; 
    }

    /// <summary>
    /// Returns true at the first SciClass; namespaces and other members are ignored.
    /// </summary>
    private bool _containsNonNamespaceMember(IEnumerable enumerable)
    {
      foreach(SciObject member in enumerable) if(member is SciClass) return true;
      return false;
    }

    /// <summary>
    /// sets the name of the namespace and updates the qualified names of its children
    /// </summary>
    /// <param name="value"></param>
    protected override void SetName(string value)
    {
      // Invalid names return silently. The order is fixed: RefsUpdater is notified before any
      // change, the old qualified name is captured for FixElementRename, and OnRenamed runs after
      // every child has refreshed its qualified name.
      if(!((SciElement)this.SavePreviousQualifiedName()).CanSetName(value)) return;
      
      ((ClsObject)this).GetElementSite().RefsUpdater.OnBeforeRename((SciNamespace)this,false);

      string oldQName=getQualifiedName();
      
      // The ClsElement-level GetCodeElement returns the wrapped child elements; this namespace is
      // put first so it is refreshed along with them.
      ArrayList childList=base.GetCodeElement();
      
      childList.Insert(0,this);
      
      // arival must be adjused explicitly
      if(IsArrival && !_containsNonNamespaceMember(childList)) { m_ArrivalName=value; }
      else Rename(value,childList);

      // Each element recomputes its qualified name from the new parent chain; the GetElementSite
      // result is not used.
      foreach(ClsElement clsElement in childList)  
      {
        clsElement.RefreshQualifiedName();        
        clsElement.GetElementSite();
      }

      ((ClsObject)this).GetElementSite().FixElementRename(this,oldQName);

      ((ClsObject)this).GetElementSite().RefsUpdater.OnRenamed((SciNamespace)this);
      
      // After the rename events, each class calls the ClsObject-level SavePreviousQualifiedName.
      foreach(SciElement clsElement in childList)
        if(clsElement is ClsClass)  ((ClsObject)clsElement).SavePreviousQualifiedName();
    }

    /// <summary>
    /// last part of SetName method.
    /// 
    /// sets the name for this (maybe arrival) namespace. 
    /// no validations, no changes events. childList contains this element as it first member!
    /// </summary>
    /// <param name="name"></param>
    /// <param name="allNamespacesList"></param>
    private void Rename(string name,ArrayList allNamespacesList)
    {
      // get some data
      ICollection codeModels =this.GetCodeElement();
      // The parent's new qualified name is computed: parent "A" and name "C" give "A.C", and a
      // root parent (empty name) gives just "C". parentOldQualifiedName is this namespace's old
      // name, not the parent's.
      ClsNamespace parentSciNamespace=(ClsNamespace)this.ParentSciObject;
      string oldQualifiedName=getQualifiedName();
      string parentOldQualifiedName=oldQualifiedName;
      string parentNewQualifiedName;
      
      if(parentSciNamespace.getQualifiedName().Equals(string.Empty))
        parentNewQualifiedName=name;
      else
        parentNewQualifiedName=parentSciNamespace.getQualifiedName()+'.'+name;

      // compute oldCodeElementName,oldCodeElements
      Hashtable oldCodeElements=new Hashtable();
      // Descendants are keyed by their name relative to the old qualified name: with old "A.B",
      // the element "A.B.X.Y" gets the key "X.Y"; this namespace itself does not match the prefix
      // and is left out.
      foreach(SciElement clsElement in allNamespacesList)
        if(clsElement.QualifiedName.StartsWith(oldQualifiedName+'.'))
        oldCodeElements.Add(getCodeElementName(clsElement,oldQualifiedName),clsElement);
      
      Stack codeNamespaceStack; EnvDTE.CodeNamespace codeNamespace;
      // In each project item, the matching declarations are pushed onto a stack and renamed in
      // reverse order by the language's class writer; the item is then reopened in code view.
      foreach(EnvDTE.ProjectItem projectItem in codeModels)
      {
        codeNamespaceStack =new Stack();
        foreach(EnvDTE.CodeNamespace ns in ClsUtil.GetNamespaceElements(projectItem,oldQualifiedName))
          codeNamespaceStack.Push(ns);

        while(codeNamespaceStack.Count !=0)
        {
            codeNamespace=(EnvDTE.CodeNamespace)codeNamespaceStack.Pop();
            
            LanguageFactory.CreateClassWriter(((ClsObject)this).GetElementSite().Language).SetName(codeNamespace,oldQualifiedName,name); 
        }
        
        CodeEditHelper.ReopenInCodeView(projectItem);        
      }

      // The code namespace at the new name is looked up, which throws if it is still missing after
      // one retry, and this wrapper is re-pointed at it.
      EnvDTE.CodeElement codeElementParent=(EnvDTE.CodeElement)GetNamespace(parentNewQualifiedName);
      adjustFor(codeElementParent);

      // Declarations under the new name are walked, and their members are matched against the map
      // to re-point each child wrapper.
      foreach(EnvDTE.ProjectItem projectItem in codeModels)
      foreach(EnvDTE.CodeNamespace ns in ClsUtil.GetNamespaceElements(projectItem,parentNewQualifiedName))
        setChildrenQNs(ns.Members,oldCodeElements,parentNewQualifiedName,parentOldQualifiedName);

      // setChildrenQNs leaves namespace entries in the map, so each bound nested namespace is
      // re-pointed here; e.g. new name "A.C" and key "X" give the lookup "A.C.X".
      foreach(DictionaryEntry it in oldCodeElements)
      {
        if(it.Value is ClsNamespace && !((ClsNamespace)it.Value).IsArrival)
        {
          EnvDTE.CodeElement newCodeNamespace=(EnvDTE.CodeElement)GetNamespace(parentNewQualifiedName+'.'+it.Key);
          ((ClsElement)it.Value).adjustFor(newCodeNamespace);
        }
      }
    }

    /// <summary>
    /// remove the code elements overheadqualifier part of the argument :)
    /// </summary>
    /// <param name="_codeElement"></param>
    /// <param name="_overheadQualifierComponet"></param>
    /// <returns></returns>
    private string getCodeElementName(EnvDTE.CodeElement _codeElement,string _overheadQualifierComponet)
    {
      // Strips the qualifier and its dot by length; e.g. "A.B.Cls" with qualifier "A.B" drops 4
      // characters, giving "Cls". The length is taken from the qualifier's verbatim form.
      string _qn=ClsProject.GetQualifiedName(_codeElement);
      return _qn.Substring((ClsUtil.QualifiedNameToVerbatimForm(_overheadQualifierComponet,((ClsObject)this).AsObject().Language)+'.').Length); 
    }

    /// <summary>
    /// remove the SciElements overheadqualifier part of the argument :)
    /// </summary>
    /// <param name="_element"></param>
    /// <param name="_overheadQualifierComponet"></param>
    /// <returns></returns>
    private string getCodeElementName(SciElement _element, string _overheadQualifierComponet)
    {
      // Same stripping as the code-element overload, but it starts from the SCI element's
      // QualifiedName.
      string _qn=_element.QualifiedName;
      return _qn.Substring((ClsUtil.QualifiedNameToVerbatimForm(_overheadQualifierComponet,((ClsObject)this).AsObject().Language)+'.').Length); 
    }

    /// <summary>
    /// set the qualified name of arguement elements to overheadqualifier+overlines children of arguemten
    /// 
    /// oldNewCodeElements contain pairs <code element name, assosiated sci oblect> which will be adjusted by this/
    /// after calling, oldNewCodeElements will be empty too (if parameters are adjusted)
    /// 
    /// </summary>
    /// <param name="codeElements"></param>
    /// <param name="oldNewCodeElements"></param>
    /// <param name="overheadQualifier"></param>
    private void setChildrenQNs(EnvDTE.CodeElements codeElements, Hashtable oldNewCodeElements,string overheadQualifier,string parentOldQualifiedName)
    {
      // Each code member is named relative to the new qualifier and translated by
      // ReplaceQualifiedPrefix toward the old qualifier, so it can be matched against the keys
      // built from the old names.
      foreach(EnvDTE.CodeElement overhead in codeElements)
      {
        string overheadName=getCodeElementName(overhead,overheadQualifier);

        overheadName=ClsUtil.ReplaceQualifiedPrefix(overheadName,overheadQualifier,parentOldQualifiedName,((SciObject)this.SavePreviousQualifiedName()).Language);

        if(oldNewCodeElements.ContainsKey(overheadName))
        {
          // Matched types recurse into their members before adjusting themselves. Delegates and
          // methods refresh their parameters after adjustFor, and namespaces recurse through their
          // wrapped members and then bind to the code namespace found by qualified name. Any other
          // kind throws.
          switch(overhead.Kind)
          {
          case EnvDTE.vsCMElement.vsCMElementClass:
          case EnvDTE.vsCMElement.vsCMElementInterface:
          case EnvDTE.vsCMElement.vsCMElementEnum:
          case EnvDTE.vsCMElement.vsCMElementStruct:
          case EnvDTE.vsCMElement.vsCMElementModule:
            ClsClass forAdjusting=(ClsClass)oldNewCodeElements[overheadName];
            setChildrenQNs(((EnvDTE.CodeType)overhead).Members,oldNewCodeElements,overheadQualifier,parentOldQualifiedName);
            forAdjusting.adjustFor(overhead);
            break;
          case EnvDTE.vsCMElement.vsCMElementDelegate:
            ClsDelegate delegateForAdjusting =(ClsDelegate)oldNewCodeElements[overheadName];
            delegateForAdjusting.adjustFor(overhead);
            ((ClsDelegateParameterList)((SciDelegate)delegateForAdjusting).ParameterList).RefreshParameters();
            break;
          case EnvDTE.vsCMElement.vsCMElementFunction:
            ClsMethod methodForAdjusting = (ClsMethod)oldNewCodeElements[overheadName];
            methodForAdjusting.adjustFor(overhead);
            methodForAdjusting.GetCodeElement().RefreshParameters();
            break;
          case EnvDTE.vsCMElement.vsCMElementProperty:
          case EnvDTE.vsCMElement.vsCMElementEvent:
          case EnvDTE.vsCMElement.vsCMElementVariable:
            ClsElement variableOrPropertyForAdjusting=(ClsElement)oldNewCodeElements[overheadName];
            variableOrPropertyForAdjusting.adjustFor(overhead);
            break;
          case EnvDTE.vsCMElement.vsCMElementNamespace:
            ClsNamespace namespaceForAdjusting=(ClsNamespace)oldNewCodeElements[overheadName];
            setChildrenQNs(NamespaceElement2.WrapElements(((EnvDTE.CodeNamespace)overhead).Members,overhead,((ClsObject)this).AsObject().Language),oldNewCodeElements,overheadQualifier,parentOldQualifiedName);
            EnvDTE.CodeElement namespaceElement=(EnvDTE.CodeElement)GetNamespace(ClsProject.GetQualifiedName(overhead));
            namespaceForAdjusting.adjustFor(namespaceElement);
            break;
          default:
            throw new Exception("unexpected element kind "+overhead.Kind);
          }
          
          // Matched non-namespace entries are removed; namespace entries stay so that Rename's
          // final loop can re-point them.
          if(overhead.Kind != EnvDTE.vsCMElement.vsCMElementNamespace)
          {
            oldNewCodeElements.Remove(overheadName);
          }
        }
      }
    }

    /// <summary>
    /// return the QualifiedName. Raw property value.
    /// </summary>
    /// <returns></returns>
    protected internal override string getQualifiedName()
    {
      // An arrival namespace with a name derives its qualified name from the parent; without a
      // name it falls back to the base value. A bound one reads it from its code element.
      if(IsArrival)
      {
        if(m_ArrivalName!=null) return makeQualifiedName(m_ArrivalName);
        else return base.getQualifiedName(); 
      }
      else
      {
        return ClsProject.GetQualifiedName(((ClsObject)this).GetCodeElement());
      }
    }
    
    /// <summary>
    /// returns the qualified name this namespace will have if you change its own name to 'name'
    /// </summary>
    /// <param name="name">string representation o ID</param>
    /// <returns>QN</returns>
    protected internal virtual string makeQualifiedName(string name)
    {
      // A leading "@" is dropped unless the rest is a keyword; e.g. "@Foo" becomes "Foo", while
      // "@class" is kept in C#. Parent "A.B" then gives "A.B.Foo", and an empty parent name gives
      // "Foo".
      if(name.StartsWith("@") && !ClsUtil.IsKeyword(name.Substring(1),((ClsObject)this).AsObject().Language)) name=name.Substring(1);
      string pnqn= ((SciElement)this.SavePreviousQualifiedName().ParentNamespace()).QualifiedName;
      if(!pnqn.Equals(string.Empty)) { return pnqn+"."+name; } else { return name; }
    }

    /// <summary>
    /// returns the qualified name of member which will have if name is the name of it
    /// </summary>
    /// <param name="name">string representation o member ID</param>
    /// <returns>QN</returns>
    protected string makeMemberQualifiedName(string name)
    {
      // Plain concatenation; e.g. "A.B" and "X" give "A.B.X".
      return getQualifiedName()+"."+name;
    }

    /// <summary>
    /// returns EnvDTE.CodeNamespace Members if!=null or the stub empty collection
    /// </summary>
    protected virtual IEnumerable CodeMembers
    {
      get
      {
        // With no bound code namespace there are no code members, so an empty stub enumerable is
        // returned rather than touching Members.
        if(GetElementSite()==null) return StubEmptyEnumerable.GetInstance;
        return NamespaceElement2.WrapElements(GetElementSite().Members,GetElementSite(),((ClsObject)this).AsObject().Language);
      }
    }

    // physcal ops ***************************************

    bool SciObject.ReadOnly
    {
      get {return false;}
    }

    SciObject SciObject.Copy()
    {
      // Copy and Cut build the same ClsNamespaceCopy; only the flag differs, true for a cut.
      return new ClsNamespaceCopy(this,false);
    }

    SciObject SciObject.Cut()
    {      
      return new ClsNamespaceCopy(this,true);
    }

    bool SciObject.CanCut()
    {
      // Cutting is permitted exactly when deletion is.
      return CanDelete();
    }

    SciNamespace SciNamespace.ParentNamespace()
    {
      return ParentSciObject as SciNamespace;
    }

    //file ops ***************************************

    /// <summary>
    /// element children (immediate children) on this level
    /// </summary>
    virtual public IEnumerable Classes
    {
      get 
      {
        ((ClsProject)((ClsObject)this).GetElementSite()).Initialize();
        
        ArrayList classes=new ArrayList();

        // Delegates, enums, interfaces, structs and modules are all listed as classes; members
        // without a SCI wrapper are skipped.
        foreach(EnvDTE.CodeElement codeElement in CodeMembers)
        {
          switch(codeElement.Kind)
          {
          // types treated as classes actually
          case EnvDTE.vsCMElement.vsCMElementClass:
          case EnvDTE.vsCMElement.vsCMElementEnum:
          case EnvDTE.vsCMElement.vsCMElementDelegate:
          case EnvDTE.vsCMElement.vsCMElementInterface:
          case EnvDTE.vsCMElement.vsCMElementStruct:
          case EnvDTE.vsCMElement.vsCMElementModule:
            SciClass cls=((ClsObject)this).GetElementSite().FindSciElement(codeElement,false) as SciClass;
            if(cls!=null)
              classes.Add(cls);
            break;
          }
        }

        // Reconciles the arrival list: an arrival entry that is now found in code is removed from
        // that list, and arrival classes not found in code are appended.
        foreach(SciElement e in base.GetPreviousQualifiedName())
        {
          if(classes.Contains(e)) base.GetPreviousQualifiedName().Remove(e);
          else if(e is SciClass) classes.Add(e);
        }

        return classes;
      }
    }

    /// <summary>
    /// element children (immediate children) on this level
    /// </summary>
    virtual public IEnumerable Namespaces
    {
      get 
      {
        ((ClsProject)((ClsObject)this).GetElementSite()).Initialize();
        
        ArrayList namespaces=new ArrayList();

        // Only namespace members are resolved here; arrival namespaces are appended afterwards.
        foreach(EnvDTE.CodeElement codeElement in CodeMembers)
        {
          switch(codeElement.Kind)
          {
          case EnvDTE.vsCMElement.vsCMElementNamespace:
            SciNamespace nmsp= ((ClsObject)this).GetElementSite().FindSciElement(codeElement,false) as SciNamespace;
            if(nmsp!=null)
              namespaces.Add(nmsp);
            break;
          }
        }

        AddArrivalChildren(namespaces,ElementPredicate.Namespace);

        return namespaces;
      }
    }

    /// <summary>
    /// element children (immediate children) on this level
    /// </summary>
    virtual public IEnumerable Objects
    {
      get 
      {
        ((ClsProject)((ClsObject)this).GetElementSite()).Initialize();
        ArrayList objects=new ArrayList();

        // Every member that resolves to a SCI element is listed, whatever its kind, followed by
        // all arrival children.
        foreach(EnvDTE.CodeElement codeElement in CodeMembers)
        {
          SciObject sciObject=((ClsObject)this).GetElementSite().FindSciElement(codeElement,false);
          if(sciObject!=null)
            objects.Add(sciObject);
        }        

        AddArrivalChildren(objects,ElementPredicate.Any);       
       
        return objects;
      }
    }

    // physical (namespace) ops 

    public override bool CanPaste(SciObject obj, SciObject anchor, bool before)
    {
      // Checks the anchor first: a class anchor must belong to this namespace and may be a Module
      // only in VB, and a namespace anchor must be a direct child.
      if(anchor is ClsClass)
      {
        if(((ClsClass)anchor).GetElementSite().ContainingNamespace!=this)
        {
          whyLastCanReturnsFalse="CanPaste: The anchor ClsClass from another Namespace";
          return false;
        }
        if(((ClsClass)anchor).Kind==SciElementKind.Module && !((ClsObject)this).AsObject().Language.Equals("vbnet")) 
        {  
          whyLastCanReturnsFalse="CanPaste: Module supported in VBNet only";
          return false;
        }
      }
      else if(anchor is ClsNamespace && ((ClsNamespace)anchor).SavePreviousQualifiedName().ParentNamespace()!=this)
      {
        whyLastCanReturnsFalse="CanPaste: The anchor ClsNamespace from another Namespace";
        return false;
      }
      // ClsClass objects go straight to the base check. Namespaces must be in arrival state,
      // adapters and copies must match the project language, and anything else is refused.
      if(!(obj is ClsClass)) 
      {
        if(obj is ClsNamespace)
        {
          if(!((ClsNamespace)obj).IsArrival)
          {
            whyLastCanReturnsFalse="CanPaste: The pasted ClsNamespace is not Arrival";
            return false;
          }
        }
        else if(obj is VsClassAdapter)
        {
          if(!((SciObject)(SciClass)obj).Language.Equals(((SciObject)this.SavePreviousQualifiedName()).Project.Language))
          {
            whyLastCanReturnsFalse="CanPaste: The pasted GenericClass has another Language";
            return false;
          }
        }
        else if(obj is ClsNamespaceCopy)
        {
          if(!obj.Language.Equals(((SciObject)this.SavePreviousQualifiedName()).Project.Language))
          {
            whyLastCanReturnsFalse="CanPaste: The pasted GenericClass has another Language";
            return false;
          }
          // Walks from this namespace up to the root; pasting a copy into its own namespace or any
          // descendant of it is refused, without setting a reason.
          SciNamespace namespaceWalk=this;
          do
          {
            if(namespaceWalk==((ClsNamespaceCopy)obj).ReferencedNamespace) return false;
            namespaceWalk=namespaceWalk.ParentNamespace();
          }
          while(namespaceWalk!=null);
        }
        else return false;
      }
      return base.CanPaste(obj,anchor,before);
    }

    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
    {
      ClsElement clsElement;
      // Adapters and namespace copies return straight from their add overloads; the other kinds
      // also need registration afterwards.
      if(obj is VsClassAdapter)
      {
        clsElement = add((VsClassAdapter)obj);
      }
      else if(obj is ClsNamespaceCopy)
      {
        clsElement = add((ClsNamespaceCopy)obj);
      }
      else
      {
        // ClsDelegate is tested before ClsClass, so a delegate takes the delegate path even if it
        // would also pass the ClsClass test.
        if(obj is ClsDelegate)
        clsElement = add((ClsDelegate)obj);
        else if(obj is ClsClass)
        clsElement = add((ClsClass)obj);
        else if(obj is ClsNamespace)
        clsElement = add((ClsNamespace)obj);
        else return null;

        // A null result from any add overload, such as a non-arrival namespace or a missing
        // project, makes Paste return null.
        if(clsElement==null) return null;

        // Namespaces are registered with the project. Types have their project item saved to its
        // first file name, and the file wrapper then tracks the new element.
        if(clsElement.Kind==SciElementKind.Namespace)
        {
          ((ClsProject)((ClsObject)this).GetElementSite()).AddNamespace((ClsNamespace)clsElement);
        }
        else
        {
          EnvDTE.ProjectItem projectItem= ((ClsObject)clsElement).GetCodeElement().ProjectItem;
          string path=projectItem.get_FileNames((short) 0); 
          projectItem.SaveAs(path);
          ((ClsFile)((ClsObject)clsElement).AsObject().ContainingFile).TrackElement(clsElement);
        }
      } 
      return clsElement;
    }


    SciTagList SciElement.TagList
    {
      get { return new EmptyTagContainer();}
    }

    /// <summary>
    /// internal helper (see public Paste method)
    /// </summary>
    /// <param name="pastedNamespace"></param>
    /// <returns></returns>
    protected ClsElement add(ClsNamespace pastedNamespace)
    {
      // Only arrival namespaces can be pasted. They get a name from GetSafeNamespaceName and are
      // re-parented under this namespace.
      if(pastedNamespace.IsArrival)
      {
        string name=ClsUtil.GetSafeNamespaceName(this);
        pastedNamespace.associateWithParent(this,name);
        ((ClsObject)this).GetElementSite().FixElementAdd(pastedNamespace);
        return pastedNamespace;
      }
      return null;
    }
    /// <summary>
    /// internal helper (see public Paste method)
    /// </summary>
    /// <param name="pastedNamespace"></param>
    /// <returns></returns>
    protected ClsElement add(ClsNamespaceCopy pastedNamespace)
    {
      // The copy builds its own elements under this namespace through PasteCopy.
      return pastedNamespace.PasteCopy(this);
    }

    /// <summary>
    /// internal helper (see public Paste method)
    /// </summary>
    /// <param name="class_"></param>
    /// <returns></returns>
    internal virtual ClsElement add(VsClassAdapter class_)
    {
	  // A null Project, meaning the site is not a ClsProject, aborts the paste with null.
	  EnvDTE.Project codeProject = Project;
	  if(codeProject==null)
	  {
		return null;
	  }
      string name=((SciElement)class_).Name;
      if(name!=null)
      {
        // The adapter's name is escaped if it is a keyword, then made unique for this namespace
        // and project; the file base name is derived from it.
        name=ClsUtil.EscapeKeyword(name,((SciObject)this.SavePreviousQualifiedName()).Language);
        name= ClsUtil.GetSafeTypeName(name, this, Project);
      }
      
      ClsFile clsFile= ClsUtil.CreateProjectItem(codeProject,GetSafeFileBaseName(name,Project));
      
      // The adapter writes the class into the new file; the code model is then synced so
      // FindElement can resolve the new wrapper by its full name.
      EnvDTE.CodeElement newCodeElement = class_.CreateNamespaceClass(clsFile,this,name);
      
      EnvDTE.CodeNamespace newCodeNamespace=((EnvDTE.CodeType)newCodeElement).Namespace;

      if(newCodeElement!=null)
      {
        string fullName=ClsProject.GetQualifiedName(newCodeElement);
        clsFile.SyncCodeModel(true);

        ClsElement newClsElement =clsFile.FindElement(fullName);

        // Only a ClsProject site accepts types; a library site throws.
        if(((ClsObject)this).GetElementSite() is ClsProject)
        {
          addClass(newCodeNamespace.FullName,(ClsClass)newClsElement);
        }
        else throw new Exception("pasting into library namespace");

        // Each child of the new element is announced through FixElementAdd.
        foreach(ClsElement child in newClsElement.GetCodeElement())
        {
          ((ClsObject)this).GetElementSite().FixElementAdd(child);
        }

        return newClsElement;
      }
      else return null;
    }

    /// <summary>
    /// internal helper (see public Paste method)
    /// </summary>
    /// <param name="clsClass"></param>
    /// <returns></returns>
    protected virtual ClsElement add(ClsClass clsClass)
    {
	  EnvDTE.Project codeProject = Project;
	  if(codeProject==null)
	  {
		return null;
	  }      
      // Starts from the class's DefaultName, made unique for this namespace and project, and
      // creates a file named from it holding a fresh declaration of this namespace.
      string name=ClsUtil.GetSafeTypeName( clsClass.DefaultName, this, Project);
      
      ClsFile clsFile = ClsUtil.CreateProjectItem(codeProject,GetSafeFileBaseName(name,Project));
      
      EnvDTE.FileCodeModel fileCodeModel = clsFile.GetFileCodeModel();
      EnvDTE.CodeNamespace newCodeNamespace=this.addCodeElement(fileCodeModel);
      
      EnvDTE.CodeElement newCodeElement=null;

      try
      {
        // If AddCodeTo throws, up to 10 more attempts are made, each with the next automatic name
        // made safe again; failures are ignored. If every attempt fails, newCodeElement stays null
        // when AssociateWith is called.
        newCodeElement= clsClass.AddCodeTo(newCodeNamespace,name);
      }
      catch
      {
        // 10 attempts
        for(int i=0;i<10;i++)
        {
          try
          {
            name=ClsUtil.NextAutomaticName(name);
            name=ClsUtil.GetSafeTypeName( name, this, Project);
            newCodeElement= clsClass.AddCodeTo(newCodeNamespace,name);
            break;
          }
          catch
          {}
        }
      }
      clsClass.AssociateWith(((ClsObject)this).GetElementSite(),newCodeElement);
      
      // The file is refreshed before addClass so the new type is visible when the namespace is
      // looked up.
      clsFile.RefreshFromProjectItem();

      if(((ClsObject)this).GetElementSite() is ClsProject)
      {
        // addClass binds this namespace, and its arrival ancestors, to the namespace declaration
        // just written; if the lookup fails, the class is kept as an arrival child.
        addClass(newCodeNamespace.FullName,clsClass);
      }
      else throw new Exception("pasting into library namespace");

      ((ClsObject)this).GetElementSite().FixElementAdd(clsClass);

      return clsClass;
    }

    /// <summary>
    /// internal helper (see public Paste method)
    /// </summary>
    /// <param name="clsDelegate"></param>
    /// <returns></returns>
    protected virtual ClsElement add(ClsDelegate clsDelegate)
    {
	  EnvDTE.Project codeProject = Project;
	  if(codeProject==null)
	  {
		return null;
	  }      
	  // Delegates start from the name "Delegate1", made unique the same way as class names.
	  string name= ClsUtil.GetSafeTypeName("Delegate1", this, Project);
      
      ClsFile clsFile = ClsUtil.CreateProjectItem(codeProject,GetSafeFileBaseName(name,Project));

      EnvDTE.FileCodeModel fileCodeModel = clsFile.GetFileCodeModel();
      EnvDTE.CodeNamespace newCodeNamespace=this.addCodeElement(fileCodeModel);

      // The language's class writer adds the delegate, passing the delegate's
      // GetPreviousQualifiedName() value.
      EnvDTE.CodeElement newCodeElement
                     = LanguageFactory.CreateClassWriter(((ClsObject)this).AsObject().Language).AddDelegate(newCodeNamespace,name,clsDelegate.GetPreviousQualifiedName());
      clsDelegate.AssociateWith(((ClsObject)this).GetElementSite(),newCodeElement);
      
      clsFile.RefreshFromProjectItem();
      
      if(((ClsObject)this).GetElementSite() is ClsProject)
      {
        addClass(newCodeNamespace.FullName,(ClsClass)clsDelegate);
      }
      else throw new Exception("pasting into library namespace");

      ((ClsObject)this).GetElementSite().FixElementAdd(clsDelegate);

      return clsDelegate;
    }

    /// <summary>
    /// changes name, according to validation
    /// </summary>
    /// <param name="namespaceName"></param>
    /// <param name="_project"></param>
    /// <returns></returns>
    internal string GetSafeFileBaseName(string namespaceName,EnvDTE.Project _project)
    {
      // The language is taken from the project's code model; the GetProjectDefaultDir result is
      // not used.
      ClsUtil.GetProjectDefaultDir(_project);
      string language = ClsUtil.getLanguage(_project.CodeModel.Language);
      
      // A safe name is returned unchanged; otherwise names are tried from "Untitled1" onward with
      // NextAutomaticName until one is safe.
      if(ClsUtil.IsSafeFileName(namespaceName,language,_project)) return namespaceName;
      
      namespaceName="Untitled1"; //do not localize
      while(!ClsUtil.IsSafeFileName(namespaceName,language,_project))
      {
        namespaceName=ClsUtil.NextAutomaticName(namespaceName);
      }
      return namespaceName;
    }

    /// <summary>
    /// binds this arrival namespace and its arrival parents to the code model namespace
    /// </summary>
    /// <param name="_codeNamespace"></param>
    internal void BindToCodeNamespace(EnvDTE.CodeNamespace _codeNamespace)
    {
      // A null code namespace or a non-arrival namespace leaves everything unchanged.
      if(_codeNamespace==null)
      {
        return;
      }
      
      // Only arrival namespaces are rebound; the code below leaves the arrival list, re-points
      // this wrapper, then walks upward.
      if(!IsArrival)
      {
        // we do nothing
        return;
      }

      ((ClsElement)getParentArrivalNamespace()).GetPreviousQualifiedName().Remove(this);
      
      // synchronize
      adjustFor((EnvDTE.CodeElement)_codeNamespace);

      // recursivly parent(s)
      if(_codeNamespace.Parent is EnvDTE.CodeNamespace)
        ((ClsNamespace)ParentSciObject).BindToCodeNamespace((EnvDTE.CodeNamespace)_codeNamespace.Parent);      
    }
    
    /// <summary>
    /// Writes a declaration of this namespace's qualified name, in verbatim form, into the file
    /// code model through the language's event writer, and returns the new code namespace.
    /// </summary>
    private EnvDTE.CodeNamespace addCodeElement(EnvDTE.FileCodeModel fileCodeModel)
    {
      return LanguageFactory.CreateEventWriter(((ClsObject)this).AsObject().Language).AddNamespace(fileCodeModel,ClsUtil.QualifiedNameToVerbatimForm(
        ((SciElement)this.SavePreviousQualifiedName()).QualifiedName,((ClsObject)this).AsObject().Language));
    }
    /// <summary>
    /// binds the namespace defined by (qualified) name, or keeps the child as arrival child if it does not exist
    /// </summary>
    /// <param name="namespaceQualifiedName"></param>
    /// <param name="clsChild"></param>
    private void addClass(string namespaceQualifiedName, ClsClass clsChild)
    {
      //get corresponding codeModel.namespace (this)
      try
      {
        // GetNamespace throws when the name is missing, which sends control to the catch block; an
        // exception from BindToCodeNamespace lands there as well.
        EnvDTE.CodeNamespace codeNamespace = GetNamespace(namespaceQualifiedName);        
        
        // On success, arrival entries other than arrival namespaces are pruned, because the types
        // now live in code; the namespace and its arrival ancestors are then bound.
        foreach(SciElement clsElement in base.GetPreviousQualifiedName())
        {
          if(!isArrivalNamespace(clsElement)) base.GetPreviousQualifiedName().Remove(clsElement);
        }
        BindToCodeNamespace(codeNamespace);
      }
      catch
      {
        //namespaceQualifiedNAme does not exist 
        base.GetPreviousQualifiedName().Add(clsChild);
      }
    }

    /// <summary>
    /// True only for a ClsNamespace in arrival state.
    /// </summary>
    private bool isArrivalNamespace(SciElement clsElement)
    {
      if(!(clsElement is ClsNamespace)) return false;
      return ((ClsNamespace)clsElement).IsArrival;
    }

    /// <summary>
    /// Null whenever the site is not a ClsProject, which the add overloads treat as "cannot paste".
    /// </summary>
    protected internal EnvDTE.Project Project
    {
      get
      {
        if(((ClsObject)this).GetElementSite() is ClsProject)
          return ((ClsProject)((ClsObject)this).GetElementSite()).GetProject();
        else return null;
      }
    }
         
    /// <summary>
    /// Searches only the project's top-level items by Name and returns null when there is no match
    /// or no project.
    /// </summary>
    private EnvDTE.ProjectItem FindProjectItem(string name)
    {
      if(Project!=null)
      {
        foreach(EnvDTE.ProjectItem projectItem in Project.ProjectItems)
        {
          if(name.Equals(projectItem.Name))
          {
            return projectItem;
          }
        }
      }
      return null;
    }
    
    /// <summary>
    /// adds the arrival children that match the predicate to the list
    /// </summary>
    /// <param name="list">target list</param>
    /// <param name="state">predicate the children must match</param>
    private void AddArrivalChildren (ArrayList list,ElementPredicate state)
    {    
      // Every arrival child that passes MatchesPredicate with the given predicate is appended to
      // the caller's list.
      foreach(SciElement e in base.GetPreviousQualifiedName())
      {
        if(MatchesPredicate(e,state))
          list.Add(e);
      }
    }
    
    /// <summary>
    /// A null visitor is ignored. Otherwise the visitor is passed to every class and then every
    /// nested namespace, which recurse in turn.
    /// </summary>
    internal override void visitReferences(SciReferenceVisitor visitor,bool inDeclarationsOnly)
    {
      if(visitor==null) return;
      foreach (SciClass cls in this.SavePreviousQualifiedName().Classes)
        ((ClsElement)cls).visitReferences(visitor,inDeclarationsOnly);
      foreach (SciNamespace ns in this.SavePreviousQualifiedName().Namespaces)
        ((ClsElement)ns).visitReferences(visitor,inDeclarationsOnly);
    }

    /// <summary>
    /// delegated
    /// </summary>
    /// <param name="qualifiedName"></param>
    /// <returns></returns>
    private EnvDTE.CodeNamespace GetNamespace(string qualifiedName)
    {
      return FindCodeNamespaceInProject(qualifiedName,(ClsProject)((ClsObject)this).GetElementSite());
    }

    /// <summary>
    /// helper method: get CodeNamespace element (from EnvDTE model) by qualidied name,
    /// retrying once after a short pause
    /// </summary>
    /// <param name="qualifiedName"></param>
    /// <returns></returns>
    internal static EnvDTE.CodeNamespace FindCodeNamespaceInProject (string qualifiedName, ClsProject _project)
    {
      // Looks the name up in the project. If nothing is found, it waits 15 ms and tries once more.
      EnvDTE.CodeElement codeElement=null;
      codeElement=_project.FindCodeElement(qualifiedName);
      
      if(codeElement==null)
      {
        System.Threading.Thread.Sleep(15); 
        System.Threading.Thread.SpinWait(0);
        codeElement=_project.FindCodeElement(qualifiedName);
      }

      // A missing element, or one that is not a namespace, throws.
      if(codeElement!=null && codeElement.Kind==EnvDTE.vsCMElement.vsCMElementNamespace)
        return (EnvDTE.CodeNamespace)codeElement;

      throw new Exception("namespace "+qualifiedName+" not found");
    }

    /// <summary>
    /// returns the project items that hold the types of this namespace
    /// </summary>
    /// <returns>collection of ProjectItem instances - supposed to be constant</returns>
    internal new ICollection GetCodeElement()
    {
      // An unbound namespace is first bound to the code namespace of its cached qualified name;
      // this throws if that namespace cannot be found.
      ArrayList list = new ArrayList();
      
      if(this.GetElementSite()==null)
      {
        base.BindCodeElement((EnvDTE.CodeElement)GetNamespace(getCashedQualifiedName()));
      }
      getProjectItems(NamespaceElement2.WrapElements(this.GetElementSite().Members,this.GetElementSite(),((ClsObject)this).AsObject().Language),list);
      
      return list;
    }

    /// <summary>
    /// helper method: collects the project items of the types among the elements, nested namespaces included
    /// </summary>
    /// <param name="elements">current element list</param>
    /// <param name="list">collection of ProjectItem instances - supposed to be modiefied in-fly</param>
    private void getProjectItems(EnvDTE.CodeElements elements, ArrayList list )
    {
      // Collects distinct project items of the types, descending into nested namespaces; any other
      // member kind throws.
      foreach(EnvDTE.CodeElement element in elements)
      {
        switch(element.Kind)
        {
        case EnvDTE.vsCMElement.vsCMElementClass:
        case EnvDTE.vsCMElement.vsCMElementDelegate:
        case EnvDTE.vsCMElement.vsCMElementEnum:
        case EnvDTE.vsCMElement.vsCMElementInterface:
        case EnvDTE.vsCMElement.vsCMElementStruct:
        case EnvDTE.vsCMElement.vsCMElementModule:
          // Types whose info location is outside the project, such as those from referenced
          // assemblies, have no project item to collect and are skipped.
          if(element.InfoLocation!=EnvDTE.vsCMInfoLocation.vsCMInfoLocationProject) continue;

          EnvDTE.ProjectItem projectItem=element.ProjectItem;
          // A file holding several types is added once; the continue moves on to the next element.
          if(list.Contains(projectItem)) continue;

          list.Add(projectItem);
          break;
        
        case EnvDTE.vsCMElement.vsCMElementNamespace:
          
          getProjectItems(NamespaceElement2.WrapElements(((EnvDTE.CodeNamespace)element).Members,element,((ClsObject)this).AsObject().Language),list);
          break;

        case EnvDTE.vsCMElement.vsCMElementFunction:
        case EnvDTE.vsCMElement.vsCMElementVariable:
        case EnvDTE.vsCMElement.vsCMElementProperty:
        case EnvDTE.vsCMElement.vsCMElementParameter:
        case EnvDTE.vsCMElement.vsCMElementAttribute:
        default:
          throw new Exception("unexpected kind");
        }
      }
    }

    /// <summary>
    /// Casting to SciContainer gives access to the explicit interface members Paste and CanPaste.
    /// </summary>
    private SciContainer AsContainer() { return (SciContainer )this; }

    /// <summary>
    /// The com.tormera interface members forward to the SCI members of this namespace and wrap
    /// collections in enumeration adapters.
    /// </summary>
    com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciNamespace.getContainingNamespace()
    {
        return (com.tormera.openapi.sci.SciNamespace)this.SavePreviousQualifiedName().ParentNamespace();
    }
    string com.tormera.openapi.sci.SciNamespace.getName()
    {
        return ((SciElement)this.SavePreviousQualifiedName()).Name;
    }
    com.tormera.openapi.sci.@enum.SciClassEnumeration com.tormera.openapi.sci.SciNamespace.classes()
    {
        return new Elrevia.SCI.VS.SciClassEnumerationAdapter(this.SavePreviousQualifiedName().Classes);
    }
    /// <summary>
    /// Returns null; there is no declaration enumeration.
    /// </summary>
    com.tormera.openapi.sci.@enum.SciNamespaceDeclarationEnumeration com.tormera.openapi.sci.SciNamespace.declarations()
    {
        return null;
    }
    com.tormera.openapi.sci.@enum.SciNamespaceEnumeration com.tormera.openapi.sci.SciNamespace.namespaces()
    {
        return new Elrevia.SCI.VS.SciNamespaceEnumerationAdapter(this.SavePreviousQualifiedName().Namespaces);
    }
    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject @object,com.tormera.openapi.sci.SciObject anchor,bool before)
    {
        return (com.tormera.openapi.sci.SciObject)AsContainer().Paste((Elrevia.SCI.SciObject)@object,(Elrevia.SCI.SciObject)anchor,before);
    }
    bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject @object,com.tormera.openapi.sci.SciObject anchor,bool before)
    {
        return AsContainer().CanPaste((Elrevia.SCI.SciObject)@object,(Elrevia.SCI.SciObject)anchor,before);
    }
    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
    {
        return new Elrevia.SCI.VS.SciObjectEnumerationAdapter(AsContainer().Objects);
    }
  }
}
