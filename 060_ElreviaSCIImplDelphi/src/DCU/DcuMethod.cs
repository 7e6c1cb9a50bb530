/*
 * Wraps a compiled routine symbol as a read-only SCI method and function. Parameters and return
 * type are requested from file.helper.GetMethodInfo when ReturnType or ParameterList is read. The
 * signature is the helper's signature string with "#ctor" replaced by the member name. Body, throw
 * list and the multi-change calls do nothing or return null or false, and every setter is empty.
 * The com.elrevia.tg.sci methods forward to the Elrevia.SCI members through AsSciFunction, casting
 * between the interface families.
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
  class DcuMethod : DcuMember, SciMethod, com.elrevia.tg.sci.SciFunction, com.elrevia.tg.sci.SciRoutine
  {
    /// <summary>
    /// meth is the routine's type symbol handed to GetMethodInfo; rettype is filled by that call
    /// and may stay null.
    /// </summary>
    private IDelphiSymType meth, rettype;
    /// <summary>
    /// Null until GetInfo runs; if it stays null, ParameterList substitutes the shared empty
    /// enumerable.
    /// </summary>
    private IEnumerable parms;
    /// <summary>
    /// Checked at the start of GetInfo; when true the helper call is skipped.
    /// </summary>
    private bool inited;
    /// <summary>
    /// The caller picks the element kind; DcuUnitClass passes SciElementKind.Method.
    /// </summary>
    internal DcuMethod(SciElementKind kind, DcuFile file, DcuObject owner, IDelphiSymbol sym, string name, IDelphiSymType meth) : base(file, owner, sym, name) 
    {
      this.meth = meth;
      this.kind = kind;
      this.inited = false;
    }
    
    /// <summary>
    /// Fills parms and rettype through out parameters; ReturnType and ParameterList call this
    /// before reading them.
    /// </summary>
    void GetInfo()
    {
      if(this.inited) return;
      
      file.helper.GetMethodInfo(meth, out parms, out rettype);
    }
    
    /// <summary>
    /// Example: a helper signature containing "#ctor(...)" for a member named Create becomes
    /// "Create(...)"; every occurrence is replaced. A null helper result makes Replace throw
    /// NullReferenceException.
    /// </summary>
    protected override string GetSignature()
    {
      string ssig = file.helper.GetSymbolSignature(sym);
      return ssig.Replace("#ctor", name);
    }

    #region SciFunction Members
    bool SciFunction.StateCorrect
    {
      get 
      { 
        return false;
      }
    }
    SciType SciFunction.ReturnType
    {
      get
      {
        GetInfo();
        // When the helper reports no return type, ReturnType is null rather than a wrapper around
        // null.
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
        // DcuParameterList never gets null: missing parameters become the shared empty enumerable.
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
    
    #region com.elrevia.tg.sci.SciFunction Members

    /// <summary>
    /// Interface view of this object, so the explicit com.elrevia.tg.sci methods reach the explicit
    /// Elrevia.SCI members.
    /// </summary>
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
      // The SciRoutine members are explicit, so the function view has to be cast to SciRoutine to
      // reach Body.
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
  }
}
