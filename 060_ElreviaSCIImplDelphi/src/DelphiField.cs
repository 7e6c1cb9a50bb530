namespace Elrevia.SCI.Impl.Delphi
{
  using System;
  using Elrevia.Globalization;

  using Elrevia.SCI;
  using Elrevia.SCI.Impl.Common.Source;
  using Elrevia.SCI.Impl.Common;
  using ParserNode=Elrevia.Delphi.Node;
  using PropsSet=Elrevia.SCI.SciProperties;
  using PropKey = Elrevia.SCI.SciProperty;
  using Elrevia.Delphi;

  [Serializable]
  public class DelphiField : SourceField
  {
    // Cashing
    private DelphiType cashed_type;

    // Constructors
    public DelphiField(SourceFile file, SourceObject owner) : base(file, owner) {}

    internal bool InUnitClass 
    {
      get
      {
        SciElement owner = Owner as SciElement;
        if (owner == null || owner.Kind != SciElementKind.UnitClass)
          return false;
        return true;
      }
    }

    private string GetSectionName(PropsSet prop) 
    {
      if (prop[PropKey.ThreadVar])			  
        return "threadvar\n";
      if (prop[PropKey.ResString])		  
        return "resourcestring\n";
      if (prop[PropKey.Const])				      
        return "const\n";
      if (prop[PropKey.Static])				    
        return "class var\n";
      return "var\n";
    }

    //returns true if parserNode is declaring a class field
    internal bool IsClassField(Node n)
    {
      return n is FakeFieldNode;
    }

    public sealed override SourceObject CloneTo(SourceFile file, SourceObject owner) 
    {
      DelphiField res = new DelphiField(file, owner);
      this.CloneTo(res);
      return res;
    }

    private Unresolved GetFieldNameNode( ParserNode field)
    {
      if (field == null)
        return null;
      FakeFieldNode ffnode = (FakeFieldNode) field;
      return ((ffnode.name.kind == Node.Kind.Assign) ? 
        ((BinaryOp) ffnode.name).left : ffnode.name)
        as Unresolved;
    }
    internal void TextualDelete()
    {
      using (IFileUpdater fu = file.GetUpdater())
      {
        INode member = fu.Get(Owner);
        if (((Impl.Common.Source.SourceClassPart)Owner).kind == SciElementKind.Enum) {
          //special case only possible in enums
          ParserNode n = NewParserHelper.Convert(fu.Get(this));
          ParserNode prev, next;
          AlgUtil.FindSibling(NewParserHelper.ConvertBack(file.project.Helper.ChildPerformer.Class(member)), n, out prev, out next);
          // Drop the separator on one side so the list keeps valid commas: after a preceding
          // value, delete from its end to this value's end; otherwise delete up to the next
          // value's start.
          if (prev != null)
            fu.Replace(prev.endLoc, n.endLoc, "");
          else if(next!=null)
            fu.Replace(n.startLoc, next.startLoc, "");
          else
            fu.Replace(n.startLoc, n.endLoc, "");
        }
        else {  
          FakeFieldNode parserNode = (FakeFieldNode)NewParserHelper.Convert(fu.Get(this));
          if (parserNode.field != null ) {
            // Constants and resource strings are deleted through their whole declaration, not just
            // the name, and nothing else is done after that.
            if (parserNode.field.kind == Node.Kind.Const || parserNode.field.kind == Node.Kind.ResourceString) {
              // "deep" deletion
              NewNodeHelper.DeleteNode(parserNode.field, fu);
              return;
            }
          }
          object prev, next;
          AlgUtil.FindSibling(NewParserHelper.ConvertBack(file.project.Helper.ChildPerformer.Class(member)), parserNode, out prev, out next);
          FakeFieldNode fieldPrev = prev as FakeFieldNode;
          FakeFieldNode fieldNext = next as FakeFieldNode;
          // Several names can share one declaration; when a neighbour belongs to the same
          // declaration, only this name and its comma are cut and the shared type stays.
          if (fieldPrev != null && fieldPrev.field == parserNode.field)
            // Field decl-f1,[f2] => Field decl-f1
            fu.Replace(fieldPrev.name.endLoc, parserNode.name.endLoc, "");
          else if (fieldNext != null && fieldNext.field == parserNode.field)
            // Field decl-[f1],f2 => Field decl-f2
            fu.Replace(parserNode.name.startLoc, fieldNext.name.startLoc, "");
          else
            //	Field decl => Field
            NewNodeHelper.DeleteNode(parserNode.field, fu);
        }
      }
    }

    protected override void doDelete() 
    {
      TextualDelete();
    }

    #region Cut&Paste
    public override string GetTextToPaste(SciElementKind destContainerkind)
    {
      using (IFileUpdater fu = this.file.GetUpdater())
      {
        FakeFieldNode field = (FakeFieldNode)NewParserHelper.Convert(fu.Get(this));
        // Initialised names and enum values go through the base text; other fields are rebuilt as
        // their own name plus the declaration tail after the first declared name, so "a, b:
        // Integer;" pasted from b gives "b: Integer;".
        if (field.name.kind == ParserNode.Kind.Assign || (field.name.kind == ParserNode.Kind.Property && field.field.kind == ParserNode.Kind.Enum))
          return base.GetTextToPaste(destContainerkind);
        string source = String.Empty;
        ParserNode n = field.name;
        source += fu.FileText.Substring(n.startLoc, n.endLoc - n.startLoc);
        ParserNode v = field.field;
        int start = ((NamedNode) v).name.endLoc;
        int end = v.endLoc;
        source += fu.FileText.Substring(start, end - start);
        // Trailing whitespace is stripped before the terminator is added, so the result always
        // ends in exactly one semicolon.
        if (!source.Trim().EndsWith(";"))
          source = source.TrimEnd('\n', '\r', ' ', '\t') + ";";
        return source;
      }
    }
    #endregion Cut&Paste

    #region Rename
    /// <summary>
    /// Builds a dotted class path up to the unit class and walks up to the namespace, yet the
    /// result is always true, so SetName never rolls back.
    /// </summary>
    private bool sendRenameNotification(string newName, string oldName)
    {
      string classPath = "";
      SciClass container;
      for (container = ((SciClass) GetContainingClass()); container != null
           && !(container is DelphiUnitClass);
           container = container.ContainingClass as SciClass)
      {
        //part of the namespace
        if (classPath.Length>0)
          classPath = container.Name + "." + classPath;
        else
          classPath = container.Name;
      }
      SciScope scope = ContainingScope;
      while (scope != null
             && !(scope is SciNamespaceDeclaration)
             )
      {
        scope = ((SciObject)scope).ContainingScope;
      }

      return true;
    }
    public override void SetName(string newName, string oldQN, bool renameReferences)
    {
      base.SetName(newName, oldQN, renameReferences);
      // Temporary files get the base rename only, with no notification.
      if(DelphiGenericFactory.isTemporary(file)) {
        return;
      }
      string oldName = NewNodeHelper.GetLastId(oldQN);
      bool res = sendRenameNotification(newName, oldName);
      // A refused notification restores the old name under the new qualified name.
      if (!res)
        base.SetName(oldName, GetQualifiedName(), renameReferences);
    }
    #endregion Rename

    #region User Input Validation
    protected override bool CanSetName(string newName)
    {
      if (!NewParserHelper.IsValidId(newName) /*newName is not a valid delphi identifier*/)
        return false;
      // Identifiers are case-insensitive here, so changing only the case of the current name
      // cannot clash and skips the collision check.
      if (string.Compare(newName, this.GetName(), true) == 0 && !newName.Equals(this.GetName()))
        return true;
      if (!SourceUtil.IsSafeName(newName, (SciContainer)Owner, DelphiProject.GetNameComparer()))
        return false;
      return base.CanSetName(newName);
    }

    #endregion

    #region Member Transformation
    public override void resolveColision(SciScope container)
    {
      base.resolveColision(container);
      // After the base collision handling, the member is rewritten for the class that owns the
      // destination part.
      DelphiMemberTransformer.Transform(this, ((SciClassPart)container).CorrespondingClass);
    }
    public override string GuessNameAfterPaste(SciContainer container)
    {
      // Only enums pick a fresh name on paste; each retry takes the next automatic name until none
      // clashes under the project's name comparer.
      if (!(container is SciClass) || ((SciClass)container).Kind != SciElementKind.Enum)
        return base.GuessNameAfterPaste(container);

      string name = GetName();
      while (!SourceUtil.IsSafeName(name, container, DelphiProject.GetNameComparer()))
        name = SourceUtil.NextAutomaticName(name);
      return name;
    }
    #endregion Member Transformation

    #region Implemetation of ObjectAtPosition
    internal SciObject DelphiObjectAtPosition(SciObjectAtPositionLevel level, int offset)
    {
      return this.ObjectAtPosition(level, offset);
    }
    #endregion

    #region Properties
    protected override SciPropertiesAsFlags GetReadible() 
    {
      return (SciPropertiesAsFlags)103079217375;
    }
    protected override SciPropertiesAsFlags GetWritable()
    {
      return (SciPropertiesAsFlags)255;
    }

    protected override bool doCanSetProperty(PropKey p)
    {
      using (IFileUpdater fu=this.file.GetUpdater())
      {
        // Only class fields accept property changes; enum values and other nodes are refused.
        if(!this.IsClassField(NewParserHelper.Convert(fu.Get(this))))
          return false;
      }
      // Interfaces allow no visibility changes, but other properties remain settable.
      if (GetContainingClass().Kind == SciElementKind.Interface && SourceProperties.isVisibilityProperty(p))
        return false; // can't set visibility of a field in an interface
      return true;
    }
    protected override bool doCanClearProperty(PropKey p)
    {
      using (IFileUpdater fu=this.file.GetUpdater())
      {
        if(!this.IsClassField(NewParserHelper.Convert(fu.Get(this))))
          return false;
      }
      if (GetContainingClass().Kind == SciElementKind.Interface && SourceProperties.isVisibilityProperty(p))
        return false; // can't set visibility of a field in an interface
      return true;
    }

    /// <summary>
    /// Returns the start position of the property of which I'm part of
    /// </summary>
    private int GetRelatedPropertyPosition()
    {
      return DelphiProperty.GetRelatedPropertyPosition(this);
    }

    protected override void doSetProperty(PropKey p)
    {
      using (IFileUpdater fu=this.file.GetUpdater())
      {
        fu.Get(this);
        switch (p)
        {
          case PropKey.Public:
            // Public is written as the default visibility, so no explicit specifier is added.
            NewNodeHelper.SetMemberVisibility(this, PropKey.Default);
            break;
          case PropKey.Private:
          case PropKey.Protected:
          case PropKey.Published:
          case PropKey.Strict:
#if SCI_OTHER_VERSION_NAMES
          case PropKey.StrictVisibility:
#endif
#if SCI_OTHER_VERSION_NAMES
          case PropKey.Public_Published:
#endif
          case PropKey.Default:
            NewNodeHelper.SetMemberVisibility(this, p);
            break;
          case PropKey.Static:
            NewNodeHelper.SetFieldClass(this);
            break;
          case PropKey.Const:
            // Moves the declaration into a const section near the property it belongs to.
            NewNodeHelper.UpdateMemberSection(this, SectionType.Const, fu, /*insertAsFirst = */false, GetRelatedPropertyPosition());
            break;
          // These properties do not apply to fields and are ignored.
          case PropKey.Default_Constructor:
          case PropKey.Destructor:
            break;
          default:
            break;
        }
      }
    }
    public override void doClearProperty(PropKey p)
    {
      using (IFileUpdater fu=this.file.GetUpdater())
      {
        fu.Get(this);
        switch (p)
        {
          case PropKey.Private:
          case PropKey.Protected:
          case PropKey.Published:
          case PropKey.Strict:
#if SCI_OTHER_VERSION_NAMES
          case PropKey.StrictVisibility:
#endif
          case PropKey.Default:
            NewNodeHelper.SetMemberVisibility(this, PropKey.Default);
            break;
          case PropKey.Const:
            // Clearing Const moves the declaration back into a var section.
            NewNodeHelper.UpdateMemberSection(this, SectionType.Var, fu, /*insertAsFirst = */false, GetRelatedPropertyPosition());
            break;
          case PropKey.Static:
            NewNodeHelper.ClearFieldClass(this);
            break;
          default:
            break;
        }
      }		
    }
    #endregion Properties

    #region Initialization
    protected override SciExpression GetInitialValue()
    {
      using (IFileUpdater fu = this.file.GetUpdater())
      {
        ParserNode node = NewParserHelper.Convert(fu.Get(this));
        FakeFieldNode fieldNode = node as FakeFieldNode;
        if (fieldNode != null)
        {
          Unresolved name = GetFieldNameNode(fieldNode);
          // Returns null when the name node is missing or the declaration kind has no initial
          // value.
          if (name != null && fieldNode.field != null)
            if (fieldNode.field.kind == ParserNode.Kind.Const)
            {
              return ElementFactory.CreateExpression(((ConstNode)fieldNode.field).value, file, this);
            }
            else if (fieldNode.field.kind == ParserNode.Kind.Field)
            {
              return ElementFactory.CreateExpression(((FieldNode)fieldNode.field).initializer, file, this);
            } 
            else if (fieldNode.field.kind == ParserNode.Kind.Var || fieldNode.field.kind == ParserNode.Kind.Field)
            {
              return ElementFactory.CreateExpression(((VariableNode)fieldNode.field).initializer, file, this);
            }
            else if (fieldNode.field.kind == ParserNode.Kind.ResourceString)
            {
              return ElementFactory.CreateExpression(((ResourceStringNode)fieldNode.field).value, file, this);
            }
        }
        else
        {
          // An enum value has an initial value only when written as "name = expr"; the right-hand
          // side is the expression.
          if ((node.kind == ParserNode.Kind.EnumValue) && ((EnumValueNode)node).child.kind == ParserNode.Kind.Assign)
            return ElementFactory.CreateExpression(((BinaryOp)((EnumValueNode)node).child).right, file, this);
        }
        return null;
      }
    }

    public override bool CanSetInitialValue(SciExpression expression)
    {
      string newInit = expression.GetText();
      using (IFileUpdater fu = this.file.GetUpdater())
      {
        ParserNode node = NewParserHelper.Convert(fu.Get(this));
        if (node is FakeFieldNode)
        {
          Unresolved name;
          FakeFieldNode fieldNode = (FakeFieldNode)node;
          name = GetFieldNameNode(fieldNode);
          if (name!=null && fieldNode.field != null) {
            // For named declarations, only constants and resource strings take a new value here,
            // and never an empty one, since they need one; all others are refused.
            if ((((SciElement)this).SciProperties[PropKey.Const]) || fieldNode.field.kind == ParserNode.Kind.ResourceString)
            {
              if (newInit.Length==0)
                return false;
            }
            else
              return false;
          }
        }
      }
      return base.CanSetInitialValue(expression);
    }
    protected override void SetInitialValue(SciExpression expression)
    {
      string value = expression.GetText();
      using (IFileUpdater fu = this.file.GetUpdater())
      {
        ParserNode node = NewParserHelper.Convert(fu.Get(this));
        if (node is FakeFieldNode)
        {
          FakeFieldNode fieldNode = (FakeFieldNode)node;
          Unresolved name = GetFieldNameNode(fieldNode);
          if (fieldNode.field.kind == ParserNode.Kind.Const)
          {
            
            ConstNode con = (ConstNode) fieldNode.field;
            if (con.value != null)
              fu.Replace(con.value.startLoc, con.value.endLoc, value);
          }
          else if (fieldNode.field.kind == ParserNode.Kind.Field)
          {
            FieldNode field=(FieldNode) fieldNode.field;
            // In a multi-name declaration only the first name owns the initializer, so other names
            // leave the text untouched.
            if (((NamedNode)field).name != name)
              return;
            if (field.initializer != null)
            {
              if (value.Length == 0)
              {
                // An empty value removes "= expr" together with its lead-in, starting after the
                // type if one exists, otherwise after the name.
                if (field.typeName == null)
                  fu.Replace(((NamedNode)field).name.endLoc, field.initializer.endLoc, String.Empty);
                else
                  fu.Replace(field.typeName.endLoc, field.initializer.endLoc, String.Empty);
              }
              else
                fu.Replace(field.initializer.startLoc, field.initializer.endLoc, value);
            } 
            else
            {
              // Without an existing initializer, "=value" is inserted after the type; an empty
              // value changes nothing.
              if (value.Length != 0)
                fu.Replace(field.typeName.endLoc, field.typeName.endLoc, "=" + value);
            }
          }
          else if (fieldNode.field.kind == ParserNode.Kind.Var)
          {
            VariableNode field=(VariableNode) fieldNode.field;
            if (((NamedNode)field).name != name)
              return;
            if (field.initializer != null)
            {
              fu.Replace(field.initializer.startLoc, field.initializer.endLoc, value);
            }
            else
            {
              // place it after varType, or directives if they exist
              int offset=field.varType.endLoc;
              if (((NamedNode) field).directives != null)
                offset = ((NamedNode)field).directives.endLoc;
              if (value.Length != 0)
                fu.Replace(offset, offset, "=" + value);
            }
          }
          else if (fieldNode.field.kind == ParserNode.Kind.ResourceString)
          {
            ResourceStringNode field = (ResourceStringNode) fieldNode.field;
            if (field.value != null)
              fu.Replace(field.value.startLoc, field.value.endLoc, value);
          }
        }
        else if (node is EnumValueNode)
        {
          ParserNode child = ((EnumValueNode) node).child;
          if (child.kind == ParserNode.Kind.Assign)
          {
            // An empty value removes "= expr" and leaves the bare enum name.
            if (value.Length == 0)
              fu.Replace(((BinaryOp) child).left.endLoc, ((BinaryOp) child).right.endLoc, String.Empty);
            else
              fu.Replace(((BinaryOp) child).right.startLoc, ((BinaryOp) child).right.endLoc, value);
          }
          else
          {
            if (value.Length != 0)
              fu.Replace(child.endLoc, child.endLoc, "=" + value);
          }
        }
      }
    }
    #endregion Initialization
    
    #region Adjustments
    public override void AdjustNode(INode n)
    {
      base.AdjustNode (n);
      // The cached type follows node adjustments and deletion so it doesn't keep stale positions.
      if (cashed_type != null)
        TypeBuilder.AdjustType(ref cashed_type, n);
    }
    public override void MarkDeleted()
    {
      base.MarkDeleted();
      if (cashed_type != null)
        TypeBuilder.MarkTypeDeleted(cashed_type);
    }
    #endregion Adjustments
  }
}
