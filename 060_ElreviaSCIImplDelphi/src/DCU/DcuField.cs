/*
 * Represents a field, variable or constant from a compiled unit as a read-only SCI variable. The
 * constructor stores the symbol's type and sets the element kind to Field. Type wraps that stored
 * type in a new DcuType on each read, while InitialValue is always null. All setters do nothing
 * and both CanSet checks return false. The explicit com.elrevia.tg.sci.SciVariable methods pass
 * through AsSciVariable to the Elrevia.SCI members, casting values between the two interface
 * families.
 */
using System;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.SCI;
using com.elrevia.tg;
using com.elrevia.tg.sci;
using Elrevia.SCI.Impl.JSciEnum;

namespace Elrevia.SCI.Impl.Delphi.DCU
{
  class DcuField : DcuMember, SciField, com.elrevia.tg.sci.SciVariable
  {
    /// <summary>
    /// Compiler type symbol of the field, wrapped in a new DcuType whenever Type is read.
    /// </summary>
    private IDelphiSymType type;
    
    internal DcuField(DcuFile file, DcuObject owner, IDelphiSymbol sym, string name, IDelphiSymType type) : base(file, owner, sym, name) 
    {
      this.type = type;
      kind = SciElementKind.Field;
    }
    #region SciVariable Members

    public bool CanSetInitialValue(SciExpression expression)
    {
      return false;
    }

    public bool CanSetType(SciType type)
    {
      return false;
    }

    public SciExpression InitialValue
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    public SciType Type
    {
      get
      {
        // A new wrapper is made on every read, so two reads give two distinct objects; the field
        // passes itself as the wrapper's owner.
        return new DcuType(file, this, type, null);
      }
      set
      {
      }
    }
    
    #endregion
    
    /// <summary>
    /// Interface view of this object, used by the explicit com.elrevia.tg.sci methods below to
    /// reach the Elrevia.SCI members.
    /// </summary>
    SciVariable AsSciVariable {  get { return this; }  }

    com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
    {
      // The explicit cast needs the returned DcuType to implement the com.elrevia.tg.sci SciType
      // as well, or it throws InvalidCastException.
      return (com.elrevia.tg.sci.SciType)AsSciVariable.Type;
    }

    void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
    {
      // The Type setter is empty, so the value passed here is accepted and dropped.
      AsSciVariable.Type = (Elrevia.SCI.SciType)type;
    }

    bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
    {
      return AsSciVariable.CanSetType((Elrevia.SCI.SciType)type);
    }

    com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
    {
      return (com.elrevia.tg.sci.SciExpression)AsSciVariable.InitialValue;
    }

    void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
    {
      AsSciVariable.InitialValue = (Elrevia.SCI.SciExpression)expr;
    }

    bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
    {
      return AsSciVariable.CanSetInitialValue((Elrevia.SCI.SciExpression)expr);
    }
  }

}
