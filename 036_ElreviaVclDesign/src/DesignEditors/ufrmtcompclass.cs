/*
 * Holds registration records for component and selection editors, each tagged with a group number
 * so that a group's entries can be removed together. It also holds small property editors for
 * booleans, component names, dates and times. A TSelectionEditorDefinition takes the current group
 * when it is created, and FreeEditorGroup later deletes every definition in a given group. The
 * date and time editors read a stored zero as empty text and write zero for empty text.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Design.DesignEditors {
  /// <summary>
  /// Pairs a component class with its editor class under a group number.
  /// </summary>
  internal class TComponentClassRec {
    public int Group;
    public Delphi.ClassReference ComponentClass;
    public DesignIntf.TBaseComponentEditor.bu EditorClass;
  }

  internal class TSelectionEditorDefinitionList : Elrevia.Vcl.Contnrs.TObjectList {
    #region getter/setter
    protected internal TSelectionEditorDefinition GetItem(int Index) {
      return base[Index] as TSelectionEditorDefinition;
    }

    protected internal void SetItem(int Index, TSelectionEditorDefinition AObject) {
      base[Index] = AObject;
    }
    #endregion

    /// <summary>
    /// Walks from the end so that Delete does not shift entries still to be checked. For example,
    /// with groups [1, 2, 1] and AGroup 1, index 2 and then index 0 are removed, leaving [2].
    /// </summary>
    protected internal void FreeEditorGroup(int AGroup) {
      for(int i = Count - 1; i >= 0; i--) {
        if(this[i].Group == AGroup) Delete(i);
      }
    }

    [System.Runtime.CompilerServices.IndexerName("Items")]
    [System.ComponentModel.Browsable(false)]
    public TSelectionEditorDefinition this[int Index] {
      get {
        return GetItem(Index);
      }
      set {
        SetItem(Index, value);
      }
    }

    public TSelectionEditorDefinitionList() {
    }

    public TSelectionEditorDefinitionList(bool AOwnsObjects) :
      base(AOwnsObjects) {
    }
  }

  internal partial class TSelectionEditorDefinition {
    internal int Group;
    internal Delphi.ClassReference FClass;
    internal DesignIntf.TBaseSelectionEditor.bv FEditor;

    public TSelectionEditorDefinition([Delphi.TAliasType(typeof(Delphi.TClass))] Delphi.ClassReference AClass, [Delphi.TAliasType(typeof(DesignIntf.TSelectionEditorClass))] DesignIntf.TBaseSelectionEditor.bv AEditor) {
      // Group is read from Classes.Unit.CurrentGroup at construction, so the group current at that
      // moment is the one FreeEditorGroup later matches.
      Group = Classes.Unit.CurrentGroup;
      this.FClass = AClass;
      this.FEditor = AEditor;
    }

    /// <summary>
    /// Asks whether AClass inherits from the registered class, so a definition also covers
    /// descendants.
    /// </summary>
    public bool Matches([Delphi.TAliasType(typeof(Delphi.TClass))] Delphi.ClassReference AClass) {
      return Delphi.TObjectHelper.InheritsFrom(AClass, this.FClass);
    }

    [System.ComponentModel.Browsable(false)]
    [Delphi.TAliasType(typeof(DesignIntf.TSelectionEditorClass))]
    public DesignIntf.TBaseSelectionEditor.bv Editor {
      [return: Delphi.TAliasType(typeof(DesignIntf.TSelectionEditorClass))]
      get {
        return FEditor;
      }
    }
  }

  [StructLayoutAttribute(LayoutKind.Auto)]
  public struct TInstProp {
    public MarshalByRefObject Instance;
    public MemberInfo PropInfo;
  }

  public class TBoolProperty : TEnumProperty {
    public TBoolProperty([In] DesignIntf.IDesigner ADesigner, int APropCount) :
      base(ADesigner, APropCount) {
    }
  }

  public partial class TComponentNameProperty : TStringProperty {
    /// <summary>
    /// Only paNotNestable is returned, so this editor has no multi-select or value list, and the
    /// nested-property filter in TComponentProperty skips it.
    /// </summary>
    public override DesignIntf.TPropertyAttributes GetAttributes() {
      return DesignIntf.TPropertyAttributes.paNotNestable;
    }

    public override int GetEditLimit() {
      return 63;
    }

    public TComponentNameProperty([In] DesignIntf.IDesigner ADesigner, int APropCount) :
      base(ADesigner, APropCount) {
    }
  }

  public partial class TDateProperty : TPropertyEditor {
    public override DesignIntf.TPropertyAttributes GetAttributes() {
      return DesignIntf.TPropertyAttributes.paMultiSelect | DesignIntf.TPropertyAttributes.paRevertable;
    }

    public override string GetValue() {
      Delphi.TDateTime Value;
      Value = GetFloatValue();
      // A stored zero shows as empty text, which matches SetValue storing zero for empty input.
      if(Value == 0) return "";
      return Vcl.Units.SysUtils.DateToStr(Value);
    }

    public override void SetValue([In] string Value) {
      Delphi.TDateTime V;
      if(string.IsNullOrEmpty(Value)) {
        V = 0;
      } else {
        V = Vcl.Units.SysUtils.StrToDate(Value);
      }
      SetFloatValue(V);
    }

    public TDateProperty([In] DesignIntf.IDesigner ADesigner, int APropCount) :
      base(ADesigner, APropCount) {
    }
  }

  public partial class TTimeProperty : TPropertyEditor {
    public override DesignIntf.TPropertyAttributes GetAttributes() {
      return DesignIntf.TPropertyAttributes.paMultiSelect | DesignIntf.TPropertyAttributes.paRevertable;
    }

    public override string GetValue() {
      Delphi.TDateTime Value;

      Value = GetFloatValue();
      // As in TDateProperty, zero reads as empty text and empty input writes zero.
      if(Value == 0) return "";
      return Vcl.Units.SysUtils.TimeToStr(Value);
    }

    public override void SetValue([In] string Value) {
      Delphi.TDateTime V;
      if(string.IsNullOrEmpty(Value)) {
        V = 0;
      } else {
        V = Vcl.Units.SysUtils.StrToTime(Value);
      }
      SetFloatValue(V);
    }

    public TTimeProperty([In] DesignIntf.IDesigner ADesigner, int APropCount) :
      base(ADesigner, APropCount) {
    }
  }
}
