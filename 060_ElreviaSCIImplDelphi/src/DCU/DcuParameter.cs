/*
 * Wraps one Delphi parameter symbol from a compiled unit as a read-only SCI parameter. The
 * constructor turns the symbol's access flags into a single property flag and keeps the raw symbol
 * type, which Type wraps on demand. The Java-side members cast and forward to the .NET members, so
 * both views give the same answers.
 */
using System;
using SCI = Elrevia.SCI;
using STAPI = Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi.DCU {
  internal class DcuParameter : DcuElement, SCI.SciParameter, com.elrevia.tg.sci.SciParameter, com.elrevia.tg.sci.SciVariable {
    
    private STAPI.IDelphiSymType type;
    private ReadOnlyProperties properties;
  
    internal DcuParameter(DcuFile file, DcuObject owner, STAPI.IDelphiSymbol sym, string name, STAPI.IDelphiSymType type, STAPI.DelphiSymFlags flags)
      : base(file, owner, sym, name) {
      this.kind = SCI.SciElementKind.Parameter;
      this.type = type;

      // Only the access bits of flags are inspected: Out, Var and Const each map to one property
      // flag, and any other access value leaves old_excl at zero.
      Elrevia.SCI.Impl.Common.Source.SciPropertiesAsFlags old_excl = 0;
      switch (flags & STAPI.DelphiSymFlags.DlphAFlagParamAccessMask) {
        case STAPI.DelphiSymFlags.Dlph_Access_Out: old_excl = Elrevia.SCI.Impl.Common.Source.SciPropertiesAsFlags.Parameter_Out; break;
        case STAPI.DelphiSymFlags.Dlph_Access_Var: old_excl = Elrevia.SCI.Impl.Common.Source.SciPropertiesAsFlags.Parameter_ByRef; break;
        case STAPI.DelphiSymFlags.Dlph_Access_Const: old_excl = Elrevia.SCI.Impl.Common.Source.SciPropertiesAsFlags.Parameter_Const; break;
      }

      // The second argument names all three parameter flags, the set the mapped value comes from;
      // at most one of them is set in the first.
      this.properties = new ReadOnlyProperties(old_excl,
        Elrevia.SCI.Impl.Common.Source.SciPropertiesAsFlags.Parameter_Const |
        Elrevia.SCI.Impl.Common.Source.SciPropertiesAsFlags.Parameter_Out |
        Elrevia.SCI.Impl.Common.Source.SciPropertiesAsFlags.Parameter_ByRef);
    }
  
    protected internal override SCI.SciProperties GetProperties() {
      return this.properties;
    }
  
    public SCI.SciObject Owner {
      get {
        return this.owner;
      }
    }
  
    /// <summary>
    /// Both CanSet methods return false and the InitialValue and Type setters ignore their value,
    /// so neither can be changed through this object.
    /// </summary>
    public bool CanSetInitialValue(SCI.SciExpression expression) {
      return false;
    }
  
    public bool CanSetType(SCI.SciType type) {
      return false;
    }
  
    public SCI.SciExpression InitialValue {
      get {
        return null;
      }
      set {
        
      }
    }
  
    public SCI.SciType Type {
      get {
        // A new DcuType is built on every read, so two reads give different wrapper objects; with
        // no symbol type the result is null.
        return this.type != null ? new DcuType(file, owner, this.type, null) : null;
      }
      set {
  		}
    }

    /// <summary>
    /// Viewing this as the .NET interface lets the explicit Java members reach the .NET members by
    /// one typed path.
    /// </summary>
    private SCI.SciParameter AsSciParameter { get { return this; } }

    /// <summary>
    /// The interfaces under com.elrevia.tg.sci are the Java-side view. Each one casts and forwards
    /// to the matching .NET member, so both views behave the same.
    /// </summary>
    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner()
    { 
      return (com.elrevia.tg.sci.SciObject)AsSciParameter.Owner;
    }

    private SCI.SciVariable AsSciVariable { get { return this; } }
    com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
    { 
      return (com.elrevia.tg.sci.SciType)AsSciVariable.Type;
    }

    void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
    {
      AsSciVariable.Type = (SCI.SciType)type;
    }

    bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
    {
      return AsSciVariable.CanSetType((SCI.SciType)type);
    }

    com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
    {
      return (com.elrevia.tg.sci.SciExpression)AsSciVariable.InitialValue;
    }

    void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
    {
      AsSciVariable.InitialValue = (SCI.SciExpression) expr;
    }

    bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
    {
      return AsSciVariable.CanSetInitialValue((SCI.SciExpression) expr);
    }

  }

}
