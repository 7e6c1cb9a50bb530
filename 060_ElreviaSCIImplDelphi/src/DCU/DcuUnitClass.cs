/*
 * Presents the top-level declarations of a compiled unit as a synthetic class. On the first read
 * of DeclaredElements, GetElements walks the helper's children of file.unit. Constants, variables
 * and fields become DcuField, functions become DcuMethod, and uses, properties and any other kinds
 * are dropped. The result is cached in elements. Methods, Members and Fields filter that cached
 * list into new lists on each read, and Objects returns it directly. The class is named "globals"
 * plus the unit's short name, has no inheritance or nested classes, and is single-parted. Editing
 * and Elrevia.SCI visiting do nothing, while the com.elrevia.tg.sci statement and expression
 * visitors throw.
 */
using System;
using System.Collections;

using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI;
using com.elrevia.tg;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
  class DcuUnitClass : DcuElement, SciClass, IUnitClass, com.elrevia.tg.sci.SciClass, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciScope
  {
    /// <summary>
    /// No symbol and the file name as name; the UnitClass kind is what DcuMember.InUnitClass checks
    /// to prefix members with the file name.
    /// </summary>
    internal DcuUnitClass(DcuFile file, DcuObject owner) : base(file, owner, null, file.name)
    {
      this.kind = SciElementKind.UnitClass;
    }
    
    public string GetUnitName()
    {
      return this.file.name;
    }

    /// <summary>
    /// Cache of declared elements, null until DeclaredElements is first read and never rebuilt
    /// afterwards.
    /// </summary>
    ArrayList elements;
    
    /// <summary>
    /// Builds the member list in the helper's enumeration order; null entries are skipped and a
    /// null enumeration gives an empty list.
    /// </summary>
    private ArrayList GetElements()
    {
      IDelphiSymType type;
      string kind;
      DelphiSymbolKind symkind;
      DelphiTypeForm typeform;

      ArrayList lst = new ArrayList();
      IEnumerable e = file.helper.EnumerateAggregateChilds(file.unit);
      if(e != null)
      {
        foreach(IDelphiSymbol s in e)
        {
          if(s == null) continue;
          // The string out value kind is passed on as each new member's name.
          file.helper.GetCompilerSymbolInfo(s, out type, out kind, out symkind, out typeform);
          switch(symkind)
          {
            case DelphiSymbolKind.dskUses:
              continue; // do not need this
              
            case DelphiSymbolKind.dskConst:
            case DelphiSymbolKind.dskVariable:
            case DelphiSymbolKind.dskThreadVar:
            case DelphiSymbolKind.dskField:
            case DelphiSymbolKind.dskRecordField:
              // All five data-like symbol kinds map to DcuField, owned by this unit class.
              lst.Add(new DcuField(file, this, s, kind, type));
              continue;

            case DelphiSymbolKind.dskFunction:
            case DelphiSymbolKind.dskFunctionDecl:
              // Both function kinds map to DcuMethod with kind Method.
              lst.Add(new DcuMethod(SciElementKind.Method, file, this, s, kind, type));
              continue;
              
            // Properties are skipped here; kinds not listed in the switch fall through it and are
            // skipped as well.
            case DelphiSymbolKind.dskProperty:
            case DelphiSymbolKind.dskClassProperty:
              continue;
          }
        }
      }
      return lst;
    }
    
    /// <summary>
    /// Example: "A.B.Unit1" gives "globals Unit1"; a name without a dot such as "Unit1" also gives
    /// "globals Unit1".
    /// </summary>
    protected internal override string GetName()
    {
      string s = file.name;
      int i = s.IndexOf('.');
      if(i != -1)
      {
        s = s.Substring(s.LastIndexOf('.') + 1);  // get the short name of the class
      }

      return "globals " + s;
    }

    /// <summary>
    /// Example: file Unit1 gives "Unit1.@unitclass", which differs from the plain "Unit1." prefix
    /// used for its members.
    /// </summary>
    protected internal override string GetQualifiedName()
    {
      return file.name + ".@unitclass";
    }

    #region SciClass Members
    
    SciInheritanceList SciClass.ImplementsList
    {
      get { return StubEmptyInheritanceList.Instance; }
    }
    
    SciInheritanceList SciClass.ExtendsList
    {
      get { return StubEmptyInheritanceList.Instance; }
    }

    IEnumerable SciClass.Inheritances
    {
      get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
    }

    IEnumerable SciClass.Methods
    {
      // New list on each read; since only DcuMethod and DcuField instances are added, Methods
      // holds the DcuMethods and Members holds every element.
      get { ArrayList list = new ArrayList();  foreach(SciObject o in AsSciScope.DeclaredElements)  {  if(o is SciMethod)  { list.Add(o); } }  return list; }
    }

    IEnumerable SciClass.Members
    {
      get { ArrayList list = new ArrayList();  foreach(SciObject o in AsSciScope.DeclaredElements)  {  if(o is SciMember)  { list.Add(o); } }  return list; }
    }

    IEnumerable SciClass.Fields
    {
      // Holds the DcuField entries, which the com.elrevia.tg.sci attributes() also enumerates.
      get { ArrayList list = new ArrayList();  foreach(SciObject o in AsSciScope.DeclaredElements)  {  if(o is SciField)  { list.Add(o); } }  return list; }
    }

    IEnumerable SciClass.Classes
    {
      get { return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance; }
    }

    SciClass SciClass.ContainingClass
    {
      get { return null; } // unit class always replaces namespace
    }

    string SciClass.Namespace
    {
      get { return file.name; }
    }

    SciNamespace SciClass.ContainingNamespace
    {
      // Looks up the namespace named after the file in the project; file.project must be a
      // SciProject or the cast throws.
      get { return ((SciProject)file.project).FindNamespace(AsSciClass.Namespace); }
    }

    bool SciClass.IsSingleParted
    {
      get { return true; }
    }

    System.Collections.Generic.List<SciClassPart> SciClass.Parts
    {
      // Always throws, because IsSingleParted is true; getParts reads this and so throws as well.
      get { throw new Exception("Class is single parted"); }
    }

    #endregion

    #region SciScope Members

    /// <summary>
    /// Lazy: the helper is queried on the first read only, and every later view shares this list.
    /// </summary>
    IEnumerable SciScope.DeclaredElements
    {
      get 
      { 
        if(elements == null)
          elements = GetElements();
        return elements; 
      }
    }

    bool SciScope.IsDeleted
    {
      // Reads the file's flag on each call, so it follows the file's state.
      get { return file.isDeleted; }
    }

    /// <summary>
    /// The Elrevia.SCI visitor entry points do nothing, so visitors see no elements.
    /// </summary>
    void SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor, int expressionKind)
    {
    }

    void SciScope.VisitExpressions(SciExpressionVisitor visitor)
    {
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor, int statementKind)
    {
    }

    void SciScope.VisitStatements(SciStatementVisitor visitor)
    {
    }

    void SciScope.VisitReferences(SciReferenceVisitor vistior, Elrevia.SCI.SciElement referencedElement)
    {
    }

    void SciScope.VisitReferences(SciReferenceVisitor visitor)
    {
    }

    #endregion

    #region SciContainer Members

    bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
    {
      return false;
    }

    SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
    {
      return null;
    }

    IEnumerable SciContainer.Objects
    {
      get { return AsSciScope.DeclaredElements; }
    }
    
    #endregion

    #region Aux Stuff

    SciClass AsSciClass  {  get { return this; }  }

    SciScope AsSciScope  {  get { return this; }  }

    SciContainer AsSciContainer  {  get { return this; }  }

    #endregion

    #region com.elrevia.tg.sci.SciClass Members

    SciInheritanceEnumeration com.elrevia.tg.sci.SciClass.inheritances()
    {
      return new SciInheritanceEnumerationAdapter(AsSciClass.Inheritances);
    }

    com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciClass.getContainingNamespace()
    {
      return (com.elrevia.tg.sci.SciNamespace)AsSciClass.ContainingNamespace;
    }
    
    SciAttributeEnumeration com.elrevia.tg.sci.SciClass.attributes()
    {
      // Attributes are the unit's fields, wrapped in an adapter.
      return new SciAttributeEnumerationAdapter(AsSciClass.Fields);
    }

    com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getImplementsList()
    {
      return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ImplementsList;
    }

    com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getExtendsList()
    {
      return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ExtendsList;
    }

    com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClass.getContainingClass()
    {
      return (com.elrevia.tg.sci.SciClass)AsSciClass.ContainingClass;
    }

    SciClassEnumeration com.elrevia.tg.sci.SciClass.innerClasses()
    {
      return new SciClassEnumerationAdapter(AsSciClass.Classes);
    }

    SciOperationEnumeration com.elrevia.tg.sci.SciClass.operations()
    {
      return new SciOperationEnumerationAdapter(AsSciClass.Methods);
    }

    SciMemberEnumeration com.elrevia.tg.sci.SciClass.members()
    {
      return new SciMemberEnumerationAdapter(AsSciClass.Members);
    }
    #endregion

    #region SciScope Members

    bool com.elrevia.tg.sci.SciScope.isDeleted()
    {
      return AsSciScope.IsDeleted;
    }

    SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
    {
      return new SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
    }

    void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
    {
      // The proxy adapts the com.elrevia.tg.sci visitor, but VisitReferences is empty, so the
      // visitor is never called.
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      AsSciScope.VisitReferences(proxy.ReferenceVisitor, (Elrevia.SCI.SciElement)referencedElement);
    }

    void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
    {
      ReferenceVisitorProxy proxy = new ReferenceVisitorProxy(visitor);
      AsSciScope.VisitReferences(proxy.ReferenceVisitor);
    }

    void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
    {
      // The com.elrevia.tg.sci statement and expression visits throw instead of forwarding to the
      // empty Elrevia.SCI methods.
      throw new Exception("The method or operation is not implemented.");
    }

    void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
    {
      throw new Exception("The method or operation is not implemented.");
    }
    #endregion
    
    #region SciContainer Members
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
    {
      return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }

    bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
    {
      return AsSciContainer.CanPaste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }

    SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
    {
      return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
    }
    #endregion
    
    public com.elrevia.tg.sci.enums.SciClassPartEnumeration getParts()
    {
      // Parts throws "Class is single parted" before the enumeration is built.
      return new Elrevia.SCI.Impl.JSciEnum.SciClassPartEnumeration(AsSciClass.Parts);
    }

    public bool  isSingleParted()
    {
      return AsSciClass.IsSingleParted;
    }
  }
}
