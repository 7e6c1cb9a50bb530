/*
 * Base for members of a compiled unit: it builds their qualified names from the owner and a
 * signature, and exposes the containing class. The qualified-name prefix depends on the owner.
 * Inside the unit class it is the file name, under a namespace declaration it is that namespace's
 * name, and otherwise it is the owner's own qualified name. Subclasses change the signature part
 * by overriding GetSignature. The com.elrevia.tg.sci methods forward through AsSciMember.
 */
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI;
using com.elrevia.tg;
using com.elrevia.tg.sci;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
  class DcuMember : DcuElement, SciMember, com.elrevia.tg.sci.SciMember
  {
    internal DcuMember(DcuFile file, DcuObject owner, IDelphiSymbol sym, string name) : base(file, owner, sym, name) {}
    
    /// <summary>
    /// True only when the owner is a SciElement of kind UnitClass; a null owner or an owner that is
    /// not a SciElement gives false.
    /// </summary>
    internal bool InUnitClass
    {
      get
      {
        SciElement elem = (owner as SciElement);
        return elem != null && elem.Kind == SciElementKind.UnitClass;
      }
    }

    /// <summary>
    /// Example: member Foo owned by the unit class of file Unit1 gives "Unit1.Foo"; under namespace
    /// N it gives "N.Foo". An owner that is neither a namespace declaration nor a SciElement makes
    /// the cast throw.
    /// </summary>
    protected internal override string GetQualifiedName()
    {
      if(!InUnitClass)
      {
        if(owner is SciNamespaceDeclaration)
          return ((SciNamespaceDeclaration)owner).Name + '.' + ((SciMember)this).Signature;
        else
          return ((SciElement)owner).QualifiedName + '.' + ((SciMember)this).Signature;
      }
      else
      {
        // Uses the file name rather than the unit class's qualified name, which ends in
        // ".@unitclass", so unit-level members read as Unit.Member.
        return ((DcuUnitClass)owner).file.name + '.' + ((SciMember)this).Signature;
      }
    }
    
    /// <summary>
    /// Default signature is the bare name; DcuMethod and DcuProperty override it with the helper's
    /// full signature.
    /// </summary>
    protected virtual string GetSignature()
    {
      return GetName();
    }

    #region SciMember Members

    SciMemberDefinition SciMember.Definition
    {
      get 
      { 
        return null;
      }
    }
    
    string SciMember.Signature
    {
      get { return GetSignature();  }
    }

    public SciClass ContainingClass
    {
      // Null when the owner is not a DcuClass, which includes every member owned by a
      // DcuUnitClass.
      get { return owner as DcuClass; }
    }

    SciMember AsSciMember  {  get { return this; }  }

    #endregion
    
    string com.elrevia.tg.sci.SciMember.getSignature()
    {
      return AsSciMember.Signature;
    }

    com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
    {
      return (com.elrevia.tg.sci.SciMemberDefinition)AsSciMember.Definition;
    }

    com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
    {
      return (com.elrevia.tg.sci.SciClass)AsSciMember.ContainingClass;
    }

  }

}
