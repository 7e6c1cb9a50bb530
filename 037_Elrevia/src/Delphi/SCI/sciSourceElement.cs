/*
 * Exposes Delphi parse-tree nodes through the SCI element, property and container interfaces.
 * SourceElement reads names, qualified names and declaration text from its node, and renames by
 * editing the source through an ASTUpdater inside project parse blocks; the pending name it keeps
 * takes precedence until the next Update clears it. SourceProperties answers boolean visibility
 * and modifier queries from node directives and section types, and writes them by routing to
 * visibility, method or type-section edits before notifying the project. SourceElementContainer
 * can capture the first element added by one Update batch after EnableGettingCreatedElement is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using Elrevia.SCI;
using Elrevia.Studio.Delphi;

namespace Elrevia.Delphi.SCI
{
  abstract class SourceElement : SourceObject, SciElement
  {
	internal UnitNode sn;
	internal SourceObject so;
    /// <summary>
    /// Name given by setName. getName returns it instead of the node's name until Update resets it,
    /// and while it is non-null setName makes no further edits.
    /// </summary>
    private string m_newName;
    internal abstract SciElementKind Kind { get; }

    internal SourceElement(SourceProject project, SciScope scope, Node node) :
      base(project, scope, node)
    {
		// Stays null when the scope is not a SourceObject.
		so = scope as SourceObject;
	}

    public string NewName
    {
      get { return m_newName; }
      set { m_newName = value; }
    }

    internal override void Update(object data, IList updates, bool recursive)
    {
      base.Update(data, updates, recursive);
      // Clearing the pending name after an update makes getName read from the node again and lets
      // setName rename once more.
      m_newName = null;
    }

    /// <summary>
    /// Precedence: pending name, then a formal parameter's name, then a named node's symbol name
    /// through SourceProject.GetName, then its name node text, then the node's own text. With no
    /// node the result is an empty string.
    /// </summary>
    protected virtual string getName()
    {
      if (m_newName != null) return m_newName;
	
      FormalParamNode param = node as FormalParamNode;
      if (param != null) return Node.GetName(param.name);

      NamedNode mnode = node as NamedNode;
      if (mnode != null && mnode.symbol != null)
        return SourceProject.GetName(mnode.symbol.Name, mnode.symbol);
      if (mnode != null && mnode.nameNode != null)
        return Node.GetName(mnode.nameNode);
	  if (node != null) return Node.GetName(node);
      
      return "";
	}

    /// <summary>
    /// Only NamedNode elements are renamed, and only when no rename is pending. The requested value
    /// is first passed through ClassGetSafeNewName, and that adjusted string is both stored and
    /// written into the source.
    /// </summary>
    protected virtual void setName(string value)
    {
      NamedNode mnode = node as NamedNode;
      if (mnode != null && m_newName == null)
      {
        m_newName = LanguageNamesPolicyDelphi.ClassGetSafeNewName(value);
        // ReplaceNameNode opens its own nested parse block inside this one. The symbol returned by
        // GetSymbol is not used here.
        using (project.CreateParseBlock())
        {
          ReplaceNameNode(mnode.nameNode, m_newName);
          GetSymbol();
        }
      }
	}
	
	/// <summary>
	/// Gives the class access to its own explicitly implemented SciElement members, such as Name,
	/// which cannot be called directly through this.
	/// </summary>
	protected SciElement AsSciElement
	{
		get { return this; }
	}

    internal override string UniqueName
    {
	  // Goes through the interface Name, so it returns a pending new name before the source is
	  // reparsed.
	  get { return AsSciElement.Name ; }
    }
	
	/// <summary>
	/// Base version reads the symbol stored on the node; subclasses may resolve it another way.
	/// </summary>
	internal virtual Symbol GetSymbol()
	{
		return node.symbol;
	}
	
    protected void ReplaceNameNode(Node node, string value)
    {
      // For a dotted name such as A.B.C the loop walks right operands down to the rightmost part and
      // replaces only that unresolved identifier; any other node kind stops the walk without a
      // change.
      while (node != null)
      {
        if (node.kind == Node.Kind.Dot)
        {
          node = ((BinaryOp)node).right;
        }
        else if (node.kind == Node.Kind.Unresolved)
        {
          using (project.CreateParseBlock())
          {
            Replace(node, value);
          }
          break;
        }
        else break;
      }
    }

	/// <summary>
	/// Renames the first aggregate that appears before aggNode in the same section and has the same
	/// name, compared ignoring case. The scan stops at aggNode itself, so only earlier declarations
	/// match. typeName is read from aggNode's name node at call time. Example: with "TFoo = class;"
	/// declared earlier than the full TFoo class, renaming to TBar rewrites the earlier name node.
	/// </summary>
	protected void RenameForwards(AggregateNode aggNode, string newName)
	{
      string typeName = Node.GetName(aggNode.nameNode);
  
	  SectionNode section = aggNode.parent;
      if (section != null)
      {
        foreach (Node chld in section.members)
        {
          if (chld == aggNode) break;

          AggregateNode typeChld = chld as AggregateNode;
          if (typeChld == null) continue;
          if (string.Compare(Node.GetName(typeChld.nameNode), typeName, true) == 0)
          {
            Replace(typeChld.nameNode, newName);
            break;
          }
        }
      }
    }
    /// <summary>
    /// Unlike RenameForwards, this visits every attributable member in the section, both before and
    /// after aggNode. It then visits the assemblyAttributes of sn when sn and that list exist.
    /// </summary>
    protected void RenameAttributes(AggregateNode aggNode, string newName)
    {
      string typeName = Node.GetName(aggNode.nameNode);

      SectionNode section = aggNode.parent;
      if (section != null)
      {
        foreach (Node chld in section.members)
        {
          AttributableNode attChld = chld as AttributableNode;
          if (attChld == null) continue;
          Replace(attChld.attributes, typeName, newName);
        }
      }

      if (sn != null && sn.assemblyAttributes != null)
        Replace(sn.assemblyAttributes, typeName, newName);

    }
	private void Replace(Node node, string newName)
	{
		// When adt gives no updater for the node, nothing is changed and no error is raised.
		ASTUpdater updater = adt(node);
		if(updater != null)
			updater.ReplaceNode(node, newName);
		
	}
	
    /// <summary>
    /// Walks an attribute expression and replaces each unresolved identifier equal to typeName,
    /// compared ignoring case. Node kinds not listed are left alone. Example: for an attribute
    /// written Foo.Bar(1) with typeName "bar", the Call and Dot nodes recurse and only the Bar
    /// identifier is replaced.
    /// </summary>
    private void Replace(Node node, string typeName, string newName)
    {
      if (node == null) return;

      switch (node.kind)
      {
        case Node.Kind.List:
          // Do for each element
          foreach (Node child in (NodeList)node)
            Replace(child, typeName, newName);
          break;
        // Only the indexed expression is searched; the index arguments are not.
        case Node.Kind.Index:
          BinaryOp index = (BinaryOp)node;
          Replace(index.left, typeName, newName);
          break;

        case Node.Kind.Cast:
        case Node.Kind.Dot:
        case Node.Kind.Call:
        case Node.Kind.Comma:
          BinaryOp binOp = (BinaryOp)node;
          Replace(binOp.left, typeName, newName);
          Replace(binOp.right, typeName, newName);
          break;

        // Dereferenced expressions are deliberately not searched.
        case Node.Kind.Deref:
          break;

        case Node.Kind.Unresolved:
          {
            Unresolved unres = (Unresolved)node;
            if (string.Compare(unres.name, typeName, true) != 0) break;
            Replace(node, newName);
          }
          break;

        case Node.Kind.Attribute:
          {
            Attribute attribute = (Attribute)node;
            Replace(attribute.name, typeName, newName);
          }
          break;
      }
	}
    #region SciElement Members

    /// <summary>
    /// Elements of this kind never report as movable, and MoveTo returns null to match.
    /// </summary>
    bool SciElement.CanMoveTo(SciContainer targetContainer, SciObject anchor, bool before)
    {
      return false;
    }

    SciElement SciElement.MoveTo(SciContainer targetContainer, SciObject anchor, bool before)
    {
      return null;
    }

    /// <summary>
    /// Looks for a symbol in this order: the node's symbol, its name node's symbol, then the node
    /// type's symbol. The first one found supplies FullName; if none is found, the result falls
    /// back to UniqueName, which is the simple or pending name.
    /// </summary>
    string SciElement.QualifiedName
    {
      get
      {
        NamedNode n = node as NamedNode;
        Symbol sym = null;
        if (n != null)
        {
          sym = n.symbol;
          if (sym == null && n.nameNode != null)
            sym = n.nameNode.symbol;
        }
        if (sym == null && node.type != null)
          sym = node.type.Symbol;
        if (sym != null)
          return sym.FullName;
        return UniqueName;
      }
    }

    string SciElement.Name
    {
      get { return getName(); }
      set 
      {
        if (!CanSetName(value)) return;
        setName(value);
      }
    }

    SciElementKind SciElement.Kind { get { return Kind; } }

    SciTagList m_tagList;
    /// <summary>
    /// Created on first access and cached for the life of the element.
    /// </summary>
    SciTagList SciElement.TagList
    {
      get
      {
        if (m_tagList == null)
          m_tagList = new SourceTagList(this);
        return m_tagList;
      }
    }
    
    SciProperties m_properties;
    /// <summary>
    /// Created lazily and cached, like TagList.
    /// </summary>
    SciProperties SciElement.SciProperties
    {
      get
      {
        if (m_properties == null)
          m_properties = new SourceProperties(this);
        return m_properties;
      }
    }

    /// <summary>
    /// The timestamp is always zero, and every element reports itself as persistent.
    /// </summary>
    long SciElement.TimeStamp { get { return 0; } }

    bool SciElement.IsPersistent { get { return true; } }

    /// <summary>
    /// Returns source text from the node start to the end of its header rather than its whole body.
    /// Aggregates end at the base type if there is one, otherwise at the name. Methods,
    /// constructors and destructors end at the parameter list if there is one, otherwise at the
    /// name. Properties end at their accessors. Other kinds return the full node span.
    /// </summary>
    string SciElement.DeclarationText
    {
      get
      {
        int start = node.startLoc;
        int end = node.endLoc;
        switch (node.kind)
        {
          case Node.Kind.Class:
          case Node.Kind.Record:
          case Node.Kind.Interface:
          case Node.Kind.Enum:
            {
              AggregateNode type = (AggregateNode)node;
              Node head = type.nameNode;
              if (type.baseType != null) head = type.baseType;
              if (head != null) end = head.endLoc;
            }
            break;

          case Node.Kind.Method:
          case Node.Kind.Ctor:
          case Node.Kind.Dtor:
            {
              MethodNode method = (MethodNode)node;
              Node head = method.nameNode;
              if (method.parms != null) head = method.parms;
              if (head != null) end = head.endLoc;
            }
            break;

		  case Node.Kind.Property:
			{
				PropertyNode property = (PropertyNode)node;
				if (property.accessors != null)
					end = property.accessors.endLoc;
				break;
			}
        }
        return source.GetText(start, end);
      }
    }

    bool SciElement.Deleted
    {
      get { return deleted; }
    }

    /// <summary>
    /// The Name setter calls this first and silently ignores a rejected value; subclasses can add
    /// more rules than the CanEdit default.
    /// </summary>
    public virtual bool CanSetName(string value)
    {
      return CanEdit;
    }

    /// <summary>
    /// The parameterless overload and the declarations-only overload do nothing. Only the overload
    /// with a referenced element forwards, and it goes to the protected virtual below.
    /// </summary>
    void SciElement.VisitReferences(SciReferenceVisitor visitor)
    {
    }

    void SciElement.VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
      VisitReferences(visitor, referencedElement);
    }

    void SciElement.VisitReferences(SciReferenceVisitor visitor, bool inDelarationsOnly)
    {
      return;
    }

    #endregion

    /// <summary>
    /// Base implementation visits nothing; subclasses override it to report references.
    /// </summary>
    protected virtual void VisitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
    }

  }

  /// <summary>
  /// Boolean property view over the element's node. Reads inspect directives, visibility and
  /// section type; writes edit the source through ASTUpdater.
  /// </summary>
  class SourceProperties : SciProperties
  {
    private SourceElement m_element;

    public SourceProperties(SourceElement element)
    {
      m_element = element;
    }

    private NamedNode GetNode()
    {
      return m_element.Node as NamedNode;
    }
    /// <summary>
    /// Returns null when the parent is not a SourceObject or its node is not an aggregate.
    /// </summary>
    private AggregateNode GetContainerAggregateNode()
    {
      SourceObject container = m_element.parentObj as SourceObject;
      if (container == null) return null;
      return container.Node as AggregateNode;
    }
    /// <summary>
    /// Writes are allowed only for scoped nodes; other named nodes can be read but not changed.
    /// </summary>
    private bool CanSetProperty()
    {
      NamedNode namedNode = GetNode();
      return namedNode is ScopedNode;
    }

    /// <summary>
    /// Checks the class section that holds a scoped node. For example, a field in a class var
    /// section counts as Static.
    /// </summary>
    private bool IsSectionType(Node node, SectionType type)
    {
      ScopedNode sn = node as ScopedNode;
      if (sn == null) return false;
      ClassSectionNode cn = sn.sectionNode;
      if (cn == null) return false;
      return type == cn.sectionType;
    }

    /// <summary>
    /// Returns false when the node is not a NamedNode and for any property not listed.
    /// IsConversionOperator is true only for a class operator named Explicit, compared ignoring
    /// case. IsClassOperator is always false.
    /// </summary>
    private bool this_getter(SciProperty property)
    {
      NamedNode node = GetNode();
      if (node == null) return false;
      switch (property)
      {
        case SciProperty.Published:
          return Visibility.Published == NodeHelper.GetVisibility(node);
        case SciProperty.Public:
          return Visibility.Public == NodeHelper.GetVisibility(node);
        case SciProperty.Private:
          return Visibility.Private == NodeHelper.GetVisibility(node);
        case SciProperty.Protected:
          return Visibility.Protected == NodeHelper.GetVisibility(node);
        case SciProperty.Strict_Private:
          return Visibility.StrictPrivate == NodeHelper.GetVisibility(node);
        case SciProperty.Strict_Protected:
          return Visibility.StrictProtected == NodeHelper.GetVisibility(node);
      
        case SciProperty.Static:
          // Static is true if either the static or class directive is present, or if the member
          // sits in a class var section.
          return node.ContainsDirective(Modifiers.Static) || node.ContainsDirective(Modifiers.Class) || IsSectionType(node, SectionType.ClassVar);
        case SciProperty.Constant:
          return IsSectionType(node, SectionType.Const);
        case SciProperty.Sealed:
          return node.ContainsDirective(Modifiers.Sealed);
        case SciProperty.Abstract:
          return node.ContainsDirective(Modifiers.Abstract);
		case SciProperty.IsConstructor:
		  return node.kind == Node.Kind.Ctor;
		case SciProperty.IsDestructor:
		  return node.kind == Node.Kind.Dtor;
		case SciProperty.Virtual:
          return node.ContainsDirective(Modifiers.Virtual);
        case SciProperty.Override:
          return node.ContainsDirective(Modifiers.Override);
        case SciProperty.IsConversionOperator:
          return node.ContainsDirective(Modifiers.ClassOperator) && string.Compare(Node.GetName(node.nameNode), "Explicit", true) == 0;
        case SciProperty.IsOperator:
          return node.ContainsDirective(Modifiers.ClassOperator);
		case SciProperty.Reintroduce:
		  return node.ContainsDirective(Modifiers.Reintroduce);
		case SciProperty.IsClassOperator:
          return false;
      }
      return false;
    }

    /// <summary>
    /// Returns without an edit when there is no node, when the value already matches, or when
    /// CanSet refuses. Visibility properties are handled first; otherwise the node type picks
    /// method or type-section edits. The change notification runs for every call that passes the
    /// guards, even when neither branch applies.
    /// </summary>
    private void this_setter(SciProperty property, bool value)
    {
      NamedNode node = GetNode();
      if (node == null) return;
      if (value == ((SciProperties)this)[property]) return;
      if (!((SciProperties)this).CanSet(property, value)) return;

      Visibility visibility = GetVisibility(property);
      if (visibility != Visibility.None)
      {
		this_setter_visible(visibility);
      }
      else if (node is MethodNode)
      {
        this_setter_method(property, value);
      }
      else if (node is AggregateNode)
      {
        this_setter_typesection(property, value);
      }
      m_element.Project.NotifyOnElementChanged(m_element);
    }
	
	/// <summary>
	/// Property nodes use SetVisibilityNoMove, and all other scoped nodes use SetVisibility.
	/// </summary>
	private void this_setter_visible(Visibility visibility)
	{
		ScopedNode node = GetNode() as ScopedNode;
		if (node == null) return;
		
	  using (m_element.Project.CreateParseBlock())
      {
		ASTUpdater updater = m_element.adt(node);
		if (updater == null) return;
		
        PropertyNode pn = node as PropertyNode;
        if (pn != null && visibility != Visibility.None)
          updater.SetVisibilityNoMove(node, visibility);
        else
          updater.SetVisibility(node, visibility);
      }
	}
	
	private void this_setter_typesection(SciProperty property, bool value)
	{
	  using (m_element.Project.CreateParseBlock())
      {
	    ASTUpdater updater = m_element.adt(GetNode());
	    if (updater != null)
        {
           this_setter_typesection(updater, property, value);
        }
      }
    }

    /// <summary>
    /// Only Abstract and Sealed cause an edit here; other properties are ignored.
    /// </summary>
    private void this_setter_typesection(ASTUpdater updater, SciProperty property, bool value)
    {
      switch (property)
      {
        case SciProperty.Abstract:
          typesection_setter_Abstract(updater, value);
          break;
        case SciProperty.Sealed:
          typesection_setter_Sealed(updater, value);
          break;
      }
	}
	
	/// <summary>
	/// The cast is valid because this_setter reaches the type-section path only when the node is an
	/// AggregateNode.
	/// </summary>
	private void typesection_setter_Abstract(ASTUpdater updater, bool value)
	{
	  if (value) 
	    updater.SetClassAbstract((AggregateNode)GetNode());
	  else
	    updater.RemoveClassAbstract((AggregateNode)GetNode());
	}
	
	private void typesection_setter_Sealed(ASTUpdater updater, bool value)
	{
	  if (value) 
	    updater.SetClassSealed((AggregateNode)GetNode());
	  else
	    updater.RemoveClassSealed((AggregateNode)GetNode());
	}
	
    private void this_setter_method(SciProperty property, bool value)
    {
	   using (m_element.Project.CreateParseBlock())
       {
		 ASTUpdater updater = m_element.adt(GetNode());
         if (updater != null)
           this_setter_method(updater, property, value);
       }
	}

    /// <summary>
    /// Static adds or removes both the class and static modifiers, in that order. The getter treats
    /// either one as Static, so clearing must remove both.
    /// </summary>
    private void this_setter_method(ASTUpdater updater, SciProperty property, bool value)
    {
      switch (property)
      {
        case SciProperty.Abstract:
          method_setter_Modifier(updater, Modifiers.Abstract, value);
          break;
        case SciProperty.Reintroduce:
          method_setter_Modifier(updater, Modifiers.Reintroduce, value);
          break;
        case SciProperty.Override:
          method_setter_Modifier(updater, Modifiers.Override, value);
          break;
        case SciProperty.Static:
          method_setter_Modifier(updater, Modifiers.Class, value);
          method_setter_Modifier(updater, Modifiers.Static, value);
          break;
        case SciProperty.Virtual:
          method_setter_Modifier(updater, Modifiers.Virtual, value);
          break;
        case SciProperty.Sealed:
          method_setter_Modifier(updater, Modifiers.Sealed, value);
          break;
      }
    }

    private void method_setter_Modifier(ASTUpdater updater, Modifiers modifier, bool value)
    {
	  if (value) 
	    updater.SetMethodModifier((MethodNode)GetNode(), modifier);
	  else
	    updater.RemoveMethodModifier((MethodNode)GetNode(), modifier);
	}

	/// <summary>
	/// Searches within the parent aggregate node, which may be null.
	/// </summary>
	private ScopedNode FindNodeFromSymbol(Symbol symbol)
	{
	  return ASTUpdater.FindNodeFromSymbol(GetContainerAggregateNode(), symbol);
	}
	
	/// <summary>
	/// Visibility.None marks a property as not a visibility setting, and this_setter uses that to
	/// choose its path.
	/// </summary>
	Visibility GetVisibility(SciProperty property)
	{
      switch (property)
      {
        case SciProperty.Published:
          return Visibility.Published;
        case SciProperty.Public:
          return Visibility.Public;
        case SciProperty.Private:
          return Visibility.Private;
        case SciProperty.Protected:
          return Visibility.Protected;
        case SciProperty.Strict_Private:
          return Visibility.StrictPrivate;
        case SciProperty.Strict_Protected:
          return Visibility.StrictProtected;
        default:
          return Visibility.None;
      }
	}

    bool SciProperties.this[SciProperty property]
    {
      get { return this_getter(property);}
      set { this_setter(property, value); }
    }

    /// <summary>
    /// Lists the properties this_getter can report. Constant and IsClassOperator are answered by
    /// the getter but are not listed, so they are not readable. A missing NamedNode makes every
    /// property unreadable.
    /// </summary>
    bool SciProperties.Readable(SciProperty property)
    {
      if (GetNode() == null) return false;
      switch (property)
      {
        case SciProperty.Published:
        case SciProperty.Public:
        case SciProperty.Private:
        case SciProperty.Protected:
        case SciProperty.Strict_Private:
        case SciProperty.Strict_Protected:
        
        case SciProperty.Static:
        case SciProperty.Sealed:
        case SciProperty.Abstract:
        case SciProperty.Virtual:
        case SciProperty.Override:
        case SciProperty.Reintroduce:
        case SciProperty.IsOperator:
        case SciProperty.IsConversionOperator:
		case SciProperty.IsConstructor:
		case SciProperty.IsDestructor:
          return true;
      }
      return false;
    }

    /// <summary>
    /// Visibility can be written on any SciMember. Sealed and Abstract can be written on classes
    /// and methods. Static, Virtual, Override and Reintroduce can be written on methods only.
    /// </summary>
    bool SciProperties.Writable(SciProperty property)
    {
      if (!CanSetProperty()) return false;
      switch (property)
      {
        case SciProperty.Published:
        case SciProperty.Public:
        case SciProperty.Private:
        case SciProperty.Protected:
        case SciProperty.Strict_Private:
        case SciProperty.Strict_Protected:
          return m_element is SciMember;

        case SciProperty.Sealed:
        case SciProperty.Abstract:
          return m_element is SciClass || m_element is SciMethod;

        case SciProperty.Static:
        case SciProperty.Virtual:
        case SciProperty.Override:
        case SciProperty.Reintroduce:
          return m_element is SciMethod;
      }
      return false;
    }

    /// <summary>
    /// For SourceClass elements when the factory reports Delphi .NET, Sealed and Abstract exclude
    /// each other: each can be set only while the other currently reads false, whatever value is
    /// requested. Example: on an abstract class, CanSet(Sealed, true) is false. All other cases
    /// return Writable.
    /// </summary>
    bool SciProperties.CanSet(SciProperty property, bool value)
    {
      bool writable = ((SciProperties)this).Writable(property);
      if (!writable) return false;
      if (m_element is SourceClass && m_element.Project.Factory.IsDelphiDotNet)
        if (SciProperty.Sealed == property)
          return !((SciProperties)this)[SciProperty.Abstract];
        else
          if (SciProperty.Abstract == property)
            return !((SciProperties)this)[SciProperty.Sealed];
      return writable;
    }
  }

  /// <summary>
  /// Adds paste support, and a one-shot capture of the first element added by the next Update
  /// batch.
  /// </summary>
  abstract class SourceElementContainer: SourceElement,  SciContainer
  {
    private SciElement m_createdElement;

    protected SourceElementContainer(SourceProject project, SciScope scope, Node node) :
      base(project, scope, node)
    {
    }

    /// <summary>
    /// Set by EnableGettingCreatedElement and cleared after the next Update, whether or not an
    /// added element was found.
    /// </summary>
    private bool m_gettingCreatedElementEnabled = false;

    public void EnableGettingCreatedElement()
    {
      m_gettingCreatedElementEnabled = true;
    }

    private void DisableGettingCreatedElement()
    {
      m_gettingCreatedElementEnabled = false;
    }

    /// <summary>
    /// Hands the captured element over once; later calls return null until another capture.
    /// </summary>
    public SciElement GetCreatedElement()
    {
      SciElement result = m_createdElement;
      m_createdElement = null;
      return result;
    }

    /// <summary>
    /// The base update runs first. After that, the first Add change whose element is a SciElement
    /// is kept. Example: changes [modify X, add Y, add Z] capture Y.
    /// </summary>
    internal override void Update(object data, IList updates, bool recursive)
    {
      base.Update(data, updates, recursive);
      if (m_gettingCreatedElementEnabled)
      {
        foreach (SourceElementChange change in updates)
        {
          if (m_createdElement == null &&
            change.kind == SciChangeKind.Add)
            m_createdElement = change.element as SciElement;
        }
        this.DisableGettingCreatedElement();
      }
    }

    /// <summary>
    /// Paste and its check take an anchor object and a flag that places the pasted object before or
    /// after that anchor.
    /// </summary>
    public abstract bool CanPaste(SciObject obj, SciObject anchor, bool before);

    public abstract SciObject Paste(SciObject obj, SciObject anchor, bool before);

	public abstract IEnumerable Objects
  {
	get; 
  }
}
}
