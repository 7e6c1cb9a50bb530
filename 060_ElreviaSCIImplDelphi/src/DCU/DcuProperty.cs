/*
 * Presents a compiled property as a read-only compound member that also looks like a function. The
 * constructor asks the helper straight away whether the property can be read and written. Type and
 * parameters are requested from GetMethodInfo on the property's type symbol, as DcuMethod does,
 * and Type and ReturnType wrap the same rettype. Accessors builds a get and/or set DcuAccessor
 * list once and caches it; the container's Objects is that same list. Paste, body and every setter
 * are inert. The com.elrevia.tg.sci interfaces forward through AsSciFunction, AsSciCompoundMember
 * and AsSciContainer, with adapters wrapping the enumerations.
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
  class DcuProperty : DcuMember, SciCompoundMember, SciFunction, com.elrevia.tg.sci.SciCompoundMember, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciFunction, com.elrevia.tg.sci.SciRoutine
  {
    /// <summary>
    /// prop is the property's type symbol passed to GetMethodInfo; rettype receives the property's
    /// type and may stay null.
    /// </summary>
    private IDelphiSymType prop, rettype;
    private IEnumerable parms;
    private bool inited;
    /// <summary>
    /// Set once in the constructor and never changed, which is why the accessor cache never goes
    /// stale.
    /// </summary>
    private bool canread, canwrite;
    /// <summary>
    /// Accessor list cache; null until Accessors is first read.
    /// </summary>
    private IEnumerable cashed_accessors;
    
    internal DcuProperty(DcuFile file, DcuObject owner, IDelphiSymbol sym, string name, IDelphiSymType prop) : base(file, owner, sym, name) 
    {
      this.prop = prop;
      kind = SciElementKind.Property;
      inited = false;
      // Must run in the constructor because Accessors depends on these two flags.
      file.helper.GetPropertyInfo(sym, out canread, out canwrite);
    }
    
    /// <summary>
    /// Same lazy pattern as in DcuMethod: parms and rettype come from the helper through out
    /// parameters.
    /// </summary>
    void GetInfo()
    {
      if(inited) return;
      file.helper.GetMethodInfo(prop, out parms, out rettype);
    }
    
    /// <summary>
    /// Unlike DcuMethod, the helper's signature is used as is, with no "#ctor" replacement.
    /// </summary>
    protected override string GetSignature()
    {
      return file.helper.GetSymbolSignature(sym);
    }

    #region SciFunction Members
    bool SciFunction.StateCorrect
    {
      get
      {
        return false;
      }
    }
    /// <summary>
    /// Returns the same kind of wrapper as Type, so the function view and the compound-member view
    /// agree on the property's type.
    /// </summary>
    SciType SciFunction.ReturnType
    {
      get
      {
        GetInfo();
        if(rettype != null)
          return new DcuType(file, this, rettype, null);
        return null;
      }
      set
      {
      }
    }
    SciParameterList SciFunction.ParameterList
    {
      get
      {
        GetInfo();
        // Null parameters become the shared empty enumerable, so an index-less property yields an
        // empty parameter list.
        return new DcuParameterList(this, (parms != null) ? parms : Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance);
      }
    }
    bool SciFunction.CanSetReturnType(SciType @out)
    {
      return false;
    }
    #endregion

    #region SciRoutine Members
    SciCodeBlock SciRoutine.Body
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    bool SciRoutine.CanSetBody(SciCodeBlock block)
    {
      return false;
    }
    #endregion
    
    #region SciCompoundMember Members

    /// <summary>
    /// Example: a read-only property yields one accessor named "get" of kind Property_Get; a
    /// read-write one yields get then set in that order; neither yields an empty list.
    /// </summary>
    public System.Collections.IEnumerable Accessors
    {
      get 
      {  
        if(cashed_accessors != null) return cashed_accessors;
        ArrayList accs = new ArrayList();
        if(canread) accs.Add(new DcuAccessor(file, this, "get", SciElementKind.Property_Get));
        if(canwrite) accs.Add(new DcuAccessor(file, this, "set", SciElementKind.Property_Set));
        // Even an empty ArrayList is non-null, so it is cached too, and later reads return the
        // same accessor objects.
        cashed_accessors = accs;
        return cashed_accessors; 
      }
    }

    public bool CanSetType(Elrevia.SCI.SciType value)
    {
      return false;
    }

    /// <summary>
    /// A new DcuType on every read; null when the helper gave no type.
    /// </summary>
    public SciType Type
    {
      get
      {
        GetInfo();
        if(rettype != null)
          return new DcuType(file, this, rettype, null);
        return null;
      }
      set
      {
      }
    }

    public bool CanPaste(SciObject obj, SciObject anchor, bool before)
    {
      return false;
    }

    public SciObject Paste(SciObject obj, SciObject anchor, bool before)
    {
      return null;
    }

    /// <summary>
    /// The property's contained objects are exactly its accessors, so both views share the cached
    /// list.
    /// </summary>
    public System.Collections.IEnumerable Objects
    {
      get { return AsSciCompoundMember.Accessors; }
    }
    #endregion
    #region com.elrevia.tg.sci.SciFunction Members

    SciFunction AsSciFunction  {  get { return this; }  }

    com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType()
    {
      return (com.elrevia.tg.sci.SciType)AsSciFunction.ReturnType;
    }

    void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type)
    {
      AsSciFunction.ReturnType = (Elrevia.SCI.SciType)type;
    }

    bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type)
    {
      return AsSciFunction.CanSetReturnType((Elrevia.SCI.SciType)type);
    }

    com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList()
    {
      return (com.elrevia.tg.sci.SciParameterList)AsSciFunction.ParameterList;
    }

    com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList()
    {
      return null;
    }

    void com.elrevia.tg.sci.SciFunction.startMultiChange()
    {
    }

    void com.elrevia.tg.sci.SciFunction.finishMultiChange()
    {
    }

    bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted()
    {
      return false;
    }

    bool com.elrevia.tg.sci.SciFunction.isStateCorrect()
    {
      return AsSciFunction.StateCorrect;
    }
    #endregion

    #region com.elrevia.tg.sci.SciRoutine Members

    com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
    {
      return (com.elrevia.tg.sci.SciCodeBlock)((SciRoutine)AsSciFunction).Body;
    }

    void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body)
    {
      ((SciRoutine)AsSciFunction).Body = (Elrevia.SCI.SciCodeBlock)body;
    }

    bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body)
    {
      return ((SciRoutine)AsSciFunction).CanSetBody((Elrevia.SCI.SciCodeBlock)body);
    }

    #endregion

    #region Aux Stuff

    SciContainer AsSciContainer {  get {  return this;  }  }

    /// <summary>
    /// Internal so it can be used from elsewhere in the assembly, not only by the explicit methods
    /// here.
    /// </summary>
    internal SciCompoundMember AsSciCompoundMember {  get {  return this;  }  }
	#endregion

    #region com.elrevia.tg.sci.SciCompoundMember Members

    SciAccessorEnumeration com.elrevia.tg.sci.SciCompoundMember.accessors()
    {
      // The adapter wraps the cached accessor list, which is built first if needed.
      return new SciAccessorEnumerationAdapter(AsSciCompoundMember.Accessors);
    }

    com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciCompoundMember.getType()
    {
      return (com.elrevia.tg.sci.SciType)AsSciCompoundMember.Type;
    }

    void com.elrevia.tg.sci.SciCompoundMember.setType(com.elrevia.tg.sci.SciType type)
    {
      AsSciCompoundMember.Type = (Elrevia.SCI.SciType)type;
    }

    bool com.elrevia.tg.sci.SciCompoundMember.canSetType(com.elrevia.tg.sci.SciType type)
    {
      return AsSciCompoundMember.CanSetType((Elrevia.SCI.SciType)type);
    }

    #endregion

    #region com.elrevia.tg.sci.SciContainer Members

    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
    {
      // Paste returns null, so this cast passes null through and returns null.
      return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }

    bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
    {
      return AsSciContainer.CanPaste((Elrevia.SCI.SciObject)@object, (Elrevia.SCI.SciObject)anchor, before);
    }

    SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
    {
      // Enumerates the same cached accessors as accessors().
      return new SciObjectEnumerationAdapter(AsSciContainer.Objects);
    }

    #endregion
	}
}
