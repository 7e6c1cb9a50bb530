/*
 * Represents elements declared locally in Delphi code, exposed through both the .NET SCI element
 * interface and the com.elrevia.tg.sci one. An element takes its kind at construction and its name
 * from the project helper's characteristics during AdjustNode, which the constructor calls.
 * Elements are read-only: renames are ignored and moves, copies and deletes are refused. Reference
 * visiting walks the attribute sections reported by the project's language helper, and the typedef
 * subclass first visits its lazily built original type.
 */
using System;
using System.Diagnostics;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
  /// <summary>
  /// The qualified name is built by walking owners upward through code blocks until an enclosing
  /// element is found.
  /// </summary>
  abstract class DelphiLocalElement : SourceObjectBase, Elrevia.SCI.SciElement, Elrevia.SCI.Impl.Common.ICanResolveNode, com.elrevia.tg.sci.SciElement
  {
    private Elrevia.SCI.SciElementKind kind;
    private string name;
    /// <summary>
    /// Node in parser form; it is converted back to Common.INode whenever ICanResolveNode.Node is
    /// read.
    /// </summary>
    protected Node varnode;

    /// <summary>
    /// base(file, owner) runs first, so this.file is set when AdjustNode reads the project helper.
    /// AdjustNode is virtual, so an override in a subclass runs before that subclass's own
    /// constructor body.
    /// </summary>
    internal DelphiLocalElement(Elrevia.SCI.SciElementKind kind, Node varnode, SourceFile file, SourceObjectBase owner): base(file, owner)
    {
      this.kind = kind;
      AdjustNode(Elrevia.SCI.Impl.Delphi.NewParserHelper.Convert(varnode));
    }

    /// <summary>
    /// The name is read from the converted node, and the node is stored back in parser form.
    /// Calling this again moves the element onto another node and renames it to match.
    /// </summary>
    public virtual void AdjustNode(Common.INode n)
    {
      this.name = this.file.project.Helper.Characteristics.GetName(n);
      this.varnode = Elrevia.SCI.Impl.Delphi.NewParserHelper.Convert(n);
    }

    /// <summary>
    /// A local element has no smaller parts, so any offset resolves to the element itself.
    /// </summary>
    public virtual SciObject ObjectAtPosition(int offset)
    {
      return this;
    }


    Elrevia.SCI.Impl.Common.INode Elrevia.SCI.Impl.Common.ICanResolveNode.Node
    {
      get
      {
        return Elrevia.SCI.Impl.Delphi.NewParserHelper.Convert(this.varnode);
      }
    }

    Elrevia.SCI.SciElementKind Elrevia.SCI.SciElement.Kind
    {
      get
      {
        return kind;
      }
    }

    Elrevia.SCI.SciElement Elrevia.SCI.SciElement.MoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
    {
      return null;
    }

    Elrevia.SCI.SciTagList Elrevia.SCI.SciElement.TagList
    {
      get
      {
        return null;
      }
    }
    
    /// <summary>
    /// The default creates a new empty property set on every call, and each read of SciProperties
    /// calls this. Subclasses can override it to expose real properties.
    /// </summary>
    internal virtual SciProperties GetProperties()
    {
      return new Elrevia.SCI.Impl.SourcePropertiesEmpty();
    }

    Elrevia.SCI.SciProperties Elrevia.SCI.SciElement.SciProperties
    {
      get
      {
        return GetProperties();
      }
    }

    /// <summary>
    /// Always 0, because local elements carry no time stamp.
    /// </summary>
    public long TimeStamp
    {
      get{return 0;}
    }
    
    /// <summary>
    /// Name, DeclarationText and the default GetSignature all read this, so an override changes all
    /// three together.
    /// </summary>
    protected internal virtual string GetName()
    {
      return name;
    }
    public string Name
    {
      get
      {
        return GetName();
      }
      // Assignments are ignored, which matches CanSetName returning false.
      set
      {
      }
    }

    public bool Deleted
    {
      get{return false;}
    }
    
    public string DeclarationText
    {
      get
      {
        return GetName();
      }
    }

    /// <summary>
    /// Walks up from Owner. The first owner that is an SciElement supplies the prefix, a code block
    /// passes the walk on to its own owner, and any other owner ends it. Example: local x, owned by
    /// a code block whose owner is an element named Unit1.Proc, gives Unit1.Proc.x. If no element
    /// is found, the result is just the signature.
    /// </summary>
    public virtual string GetQualifiedName()
    {
      { 
        SourceObjectBase parent = Owner;
        while (parent!=null)
        {
          if (parent is SciElement)
            return ((SciElement)parent).QualifiedName + "." + GetSignature();
          parent = parent is SciCodeBlock ? (SourceObjectBase)((SciCodeBlock)parent).Owner : null;
        }
      }
      return GetSignature();
    }

    protected virtual string GetSignature()
    {
      return GetName();
    }

    public string QualifiedName
    {
      get 
      {
        return GetQualifiedName();
      }
    }

    /// <summary>
    /// Nothing is visited when inDeclarationsOnly is true. Otherwise each attribute section for
    /// this element is visited, reporting the attribute's class reference and then the references
    /// in each argument expression. The next section is asked for with the current one as anchor,
    /// until the helper returns null.
    /// </summary>
    protected virtual void Visit(Elrevia.SCI.SciReferenceVisitor visitor, bool inDeclarationsOnly)
    {
      if (!inDeclarationsOnly)
      {
        SciLanguageHelper helper = ((SciObject)this.AsSciElement).Project.GetLanguageHelper();
        SciAttributeSection attributeSection = helper.GetAttributeSection(this, true);
        while (attributeSection!=null)
        {
          Elrevia.SCI.SciClrAttribute attribute;
          Elrevia.SCI.SciExpressionList exprList;
          foreach (object o in attributeSection.Attributes)
          {
            // Assumes every entry in Attributes is a SciClrAttribute; any other entry makes this
            // cast throw.
            attribute = (SciClrAttribute) o;
            visitor(attribute.AttributeClassRef);
            exprList = attribute.ArgumentList;
            if (exprList!=null)
            {
              foreach (Elrevia.SCI.SciExpression expr in exprList.Expressions)
              {
                expr.VisitReferences(visitor);
              }
            }                        
          }
          attributeSection = helper.GetAttributeSection(attributeSection, true);
        }
      }
    }

    void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, bool inDelarationsOnly)
    {
      Visit(visitor, inDelarationsOnly);
    }

    void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor, Elrevia.SCI.SciElement referencedElement)
    {
      
      // The visitor is wrapped in a FilteredVisitor for the given element, and the walk always
      // runs outside declarations-only mode.
      Visit((Elrevia.SCI.SciReferenceVisitor)new Common.Source.FilteredVisitor(visitor, referencedElement), false);
    }
    void Elrevia.SCI.SciElement.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
    {
      Visit(visitor, false);
    }

    bool Elrevia.SCI.SciElement.CanSetName(string name)
    {
      return false;
    }

    bool Elrevia.SCI.SciElement.CanMoveTo(Elrevia.SCI.SciContainer targetContainer, Elrevia.SCI.SciObject anchor, bool before)
    {
      return false;
    }

    bool Elrevia.SCI.SciElement.IsPersistent
    {
      get { return false; }
    }

    /// <summary>
    /// Start and end are taken directly from the stored node's locations.
    /// </summary>
    public override SciTextPositions GetPositions()
    {
      return new Elrevia.SCI.SciTextPositions(varnode.startLoc,varnode.endLoc);
    }

    protected override SourceObjectBase Copy()
    {
      return null;
    }

    public override bool ReadOnly
    {
      get{return true;}
    }

    protected override bool CanDelete()
    {
      return false;
    }

    private Elrevia.SCI.SciElement AsSciElement
    {
      get
      {
        return (Elrevia.SCI.SciElement)this;
      }
    }
    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.isDeleted</see>
    System.Boolean com.elrevia.tg.sci.SciElement.isDeleted() {
      return this.AsSciElement.Deleted;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.setProperty</see>
    void com.elrevia.tg.sci.SciElement.setProperty(System.Int32 property, System.Boolean value) {
      this.AsSciElement.SciProperties[(SciProperty)property] = value;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.getName</see>
    System.String com.elrevia.tg.sci.SciElement.getName() {
      return this.AsSciElement.Name;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.getTimeStamp</see>
    long com.elrevia.tg.sci.SciElement.getTimeStamp() {
      return this.AsSciElement.TimeStamp;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.isPropertyWritable</see>
    System.Boolean com.elrevia.tg.sci.SciElement.isPropertyWritable(System.Int32 property) {
      // Checks SciProperties for null before asking. isPropertyReadable and canSetProperty call it
      // without that check.
      return (this.AsSciElement.SciProperties!=null)&&this.AsSciElement.SciProperties.Writable((SciProperty)property);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.hasProperty</see>
    System.Boolean com.elrevia.tg.sci.SciElement.hasProperty(System.Int32 property) {
      return (this.AsSciElement.SciProperties!=null)&&this.AsSciElement.SciProperties[(SciProperty)property];
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.setName</see>
    void com.elrevia.tg.sci.SciElement.setName(System.String name) {
      this.AsSciElement.Name = name;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.canSetName</see>
    System.Boolean com.elrevia.tg.sci.SciElement.canSetName(System.String name) {
      return this.AsSciElement.CanSetName(name);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.isPropertyReadable</see>
    System.Boolean com.elrevia.tg.sci.SciElement.isPropertyReadable(System.Int32 property) {
      return this.AsSciElement.SciProperties.Readable((SciProperty)property);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.getKind</see>
    System.Int32 com.elrevia.tg.sci.SciElement.getKind() {
      return (System.Int32)this.AsSciElement.Kind;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.getTagList</see>
    com.elrevia.tg.sci.SciTagList com.elrevia.tg.sci.SciElement.getTagList() {
      return (com.elrevia.tg.sci.SciTagList)this.AsSciElement.TagList;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.getQualifiedName</see>
    System.String com.elrevia.tg.sci.SciElement.getQualifiedName() {
      return (System.String)this.AsSciElement.QualifiedName;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.getDeclarationText</see>
    System.String com.elrevia.tg.sci.SciElement.getDeclarationText() {
      return (System.String)this.AsSciElement.DeclarationText;
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.canSetProperty</see>
    System.Boolean com.elrevia.tg.sci.SciElement.canSetProperty(System.Int32 property, System.Boolean value) {
      return (bool)this.AsSciElement.SciProperties.CanSet((SciProperty)property, value);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.visitReferences</see>
    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, bool inDeclarationsOnly) {
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      this.AsSciElement.VisitReferences(proxy.ReferenceVisitor, (bool)inDeclarationsOnly);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.visitReferences</see>
    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement) {
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      this.AsSciElement.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
    }

    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciElement.visitReferences</see>
    void com.elrevia.tg.sci.SciElement.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor) {
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      this.AsSciElement.VisitReferences(proxy.ReferenceVisitor);
    }
    int[] com.elrevia.tg.sci.SciElement.getModifiers(System.Boolean declaredOnly) {
      throw new System.Exception("The method or operation is not implemented.");
    }

    bool com.elrevia.tg.sci.SciElement.canChangeName() {
      throw new System.Exception("The method or operation is not implemented.");
    }

    object com.elrevia.tg.sci.SciElement.accept(com.elrevia.tg.sci.visitor.SciElementVisitor visitor) {
      throw new System.Exception("The method or operation is not implemented.");
    }

    bool com.elrevia.tg.sci.SciElement.isPersistent() {
      return this.AsSciElement.IsPersistent;
    }

  }

  /// <summary>
  /// Local type definition. Its original type is built by TypeBuilder.NewType on first request and
  /// then kept in cashed_type.
  /// </summary>
  class DelphiLocalTypedef : DelphiLocalElement, SciTypeDef, com.elrevia.tg.sci.SciTypedef
  {
    DelphiType cashed_type=null;

    internal DelphiLocalTypedef(Elrevia.Delphi.Node varnode, SourceFile file, SourceObjectBase owner)
    : base(Elrevia.SCI.SciElementKind.TypeDef,varnode,file,owner)
    {
    }

    /// <summary>
    /// A null result from NewType is not kept, so the build is tried again on the next read.
    /// </summary>
    Elrevia.SCI.SciType SciTypeDef.OriginalType
    {
      get
      {
        if (cashed_type==null)
          cashed_type = TypeBuilder.NewType(this);
        return cashed_type;
      }
    }
    
    /// <summary>
    /// The original type's references are visited first, then the base class's attribute sections.
    /// The inDeclarationsOnly flag is passed to both.
    /// </summary>
    protected override void Visit(SciReferenceVisitor visitor, bool inDeclarationsOnly)
    {
      SourceTypedef.VisitType((( SciTypeDef)this).OriginalType, visitor, inDeclarationsOnly);
      base.Visit(visitor, inDeclarationsOnly);
    }
    /// <summary>
    /// Implementation of the corresponding com.elrevia.tg.sci method
    /// </summary>
    /// <see>com.elrevia.tg.sci.SciTypedef.getOriginalType</see>
    com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciTypedef.getOriginalType() {
      return (com.elrevia.tg.sci.SciType)((Elrevia.SCI.SciTypeDef)this).OriginalType;
    }
  }
}
