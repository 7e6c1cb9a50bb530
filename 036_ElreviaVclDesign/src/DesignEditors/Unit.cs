/*
 * Keeps process-wide registries of property editors, property mappers, component editors and
 * selection editors, and picks the best-fitting editor for a property, a component or a selection.
 * Registration reaches these lists through procedure slots in DesignIntf, which Initialization
 * fills and Finalization clears. Each record is stamped with the current editor group, so
 * FreeEditorGroup can drop everything one group registered and then call the group-change
 * listeners. GetComponentProperties takes cached per-class property lists, filters them through
 * editors built for the first selected component, and intersects them with the other components'
 * lists. It then hands each surviving multi-component editor to a callback.
 */
namespace Elrevia.Vcl.Design.DesignEditors {
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Vcl.Classes;
  using SysUtils;
  using TypInfo;
  using DesignIntf;
  
  
  // Unit 'DesignEditors'
  public partial class Unit {
    public static TGetTopLevelComponentFunc GetTopLevelComponentFunc;
    /// <summary>
    /// Each constant marked this way holds a key in the form namespace:name rather than literal
    /// text.
    /// </summary>
    [TResourceKeyString]
    public const string sClassNotApplicable = "Elrevia.Vcl.Design.DesignEditors:sClassNotApplicable";
    [TResourceKeyString]
    public const string sNotAvailable = "Elrevia.Vcl.Design.DesignEditors:sNotAvailable";
    [TResourceKeyString]
    public const string SOutOfRange = "Elrevia.Vcl.Design.DesignEditors:SOutOfRange";
    
    /// <summary>
    /// TPropertyClassRec entries, created on first RegisterPropertyEditor call; newest entries sit
    /// at index 0, so GetEditorClass meets them first.
    /// </summary>
    internal static TList PropertyClassList;
    /// <summary>
    /// TPropertyMapperRec entries, newest first; GetEditorClass asks every mapper before looking at
    /// PropertyClassList.
    /// </summary>
    internal static TList PropertyMapperList;
    /// <summary>
    /// Cache of property lists keyed by class info plus type-kind filter, filled by
    /// GetPropertyCandidates and emptied by ClearCandidates.
    /// </summary>
    internal static Hashtable PropertyCandidates;
    /// <summary>
    /// TComponentClassRec entries, newest first, searched by GetComponentEditor.
    /// </summary>
    internal static TList EditorList;
    /// <summary>
    /// Appended in registration order, unlike the other registries, and GetSelectionEditors returns
    /// matches in that order.
    /// </summary>
    internal static TSelectionEditorDefinitionList SelectionEditorDefinitions;
    /// <summary>
    /// Callbacks that FreeEditorGroup calls with the group number being freed.
    /// </summary>
    internal static TList GroupNotifyList;
    /// <summary>
    /// One bit per editor group number; a set bit marks a group handed out by NewEditorGroup and
    /// not yet freed.
    /// </summary>
    internal static TBits EditorGroupList;
    /// <summary>
    /// Filled once in the static constructor with 21 entries, several of them empty strings.
    /// </summary>
    internal static string[] VarTypeNames;
    /// <summary>The default editor of each type kind, by its ordinal.</summary>
    internal static TBasePropertyEditor.bt[] ahw;
    [TResourceKeyString]
    public const string sEditSubmenu = "Elrevia.Vcl.Design.DesignEditors:sEditSubmenu";
    [TResourceKeyString]
    public const string sControlSubmenu = "Elrevia.Vcl.Design.DesignEditors:sControlSubmenu";
    
    /// <summary>
    /// Scans S from the start and returns true when "OBJECT" or "INLINE" is found (compared with
    /// CompareText) after nothing but tabs, line feeds, carriage returns and spaces. A null or
    /// empty S gives false. Example: "  object Form1" skips two spaces and matches at position 3;
    /// "x object" stops at 'x' and gives false. Because the loop stops at Length - 6, the keyword
    /// must be followed by at least one more character: "object" alone gives false.
    /// </summary>
    public static bool PossibleStream([In] string S) {
      int Last = (S?.Length ?? 0) - 6;
      for (int I = 1; I <= Last; I++) {
        char C = S[I - 1];
        // The keyword test runs before the break test, so the first non-whitespace character can
        // still start a match.
        if ((C == 'O' || C == 'o') && Elrevia.Vcl.Units.SysUtils.CompareText(S.Substring(I - 1, 6), "OBJECT") == 0) return true;
        if ((C == 'I' || C == 'i') && Elrevia.Vcl.Units.SysUtils.CompareText(S.Substring(I - 1, 6), "INLINE") == 0) return true;
        // Any character other than tab, line feed, carriage return or space ends the scan.
        if (C < '\x9' || C >= '\xB' && C != '\r' && C != ' ') break;
      }
      return false;
    }
    
    internal static bool InterfaceInheritsFrom(TTypeData Child, TTypeData Parent) {
      return false;
    }
    
    /// <summary>
    /// The record takes the current editor group, so FreeEditorGroup can remove it later.
    /// PropertyName is kept only when ComponentClass is given; otherwise it stays empty, and
    /// GetEditorClass then does not check the property name. Inserting at index 0 means that among
    /// equally specific matches the newest registration wins.
    /// </summary>
    internal static void RegisterPropertyEditor(Type PropertyType, [TAliasType(typeof(TClass))] ClassReference ComponentClass, [In] string PropertyName, [TAliasType(typeof(TPropertyEditorClass))] TBasePropertyEditor.bt EditorClass) {
      if (PropertyClassList == null) PropertyClassList = new TList();
      TPropertyClassRec Rec = new TPropertyClassRec();
      Rec.Group = Elrevia.Vcl.Classes.Unit.CurrentGroup;
      Rec.PropertyType = PropertyType;
      Rec.ComponentClass = ComponentClass;
      Rec.PropertyName = "";
      Rec.ClassGroup = null;
      if (ComponentClass != null) Rec.PropertyName = PropertyName;
      Rec.EditorClass = EditorClass;
      PropertyClassList.Insert(0, Rec);
    }
    
    /// <summary>
    /// Only the first record with this editor class, which is the most recently registered one,
    /// gets the class group. PropertyClassList must already exist, meaning RegisterPropertyEditor
    /// has run at least once.
    /// </summary>
    internal static void SetPropertyEditorGroup([TAliasType(typeof(TPropertyEditorClass))] TBasePropertyEditor.bt EditorClass, [TAliasType(typeof(TPersistentClass))] ClassReference GroupClass) {
      for (int I = 0; I < PropertyClassList.Count; I++) {
        TPropertyClassRec Rec = PropertyClassList[I] as TPropertyClassRec;
        if (object.Equals(Rec.EditorClass, EditorClass)) {
          Rec.ClassGroup = Elrevia.Vcl.Classes.Unit.ClassGroupOf(GroupClass);
          break;
        }
      }
    }
    
    /// <summary>
    /// Mappers are tried first, newest first, and the first non-null answer wins outright. After
    /// that every PropertyClassRec is filtered by type, component class, class group and property
    /// name, and the survivors are ranked. If nothing matches, the default editor for the
    /// property's type kind is returned, which is null for the null slots of ahw.
    /// </summary>
    internal static TBasePropertyEditor.bt GetEditorClass(MemberInfo PropInfo, MarshalByRefObject Obj) {
      if (PropertyMapperList != null) {
        int MapperCount = PropertyMapperList.Count;
        for (int I = 0; I < MapperCount; I++) {
          TPropertyMapperRec Mapper = PropertyMapperList[I] as TPropertyMapperRec;
          TBasePropertyEditor.bt Mapped = Mapper.Mapper(Obj, PropInfo);
          if (Mapped != null) return Mapped;
        }
      }
      Type PropType = TPropInfoHelper.PropType(PropInfo);
      TPropertyClassRec Best = null;
      for (int I = 0; I < PropertyClassList.Count; I++) {
        TPropertyClassRec Rec = PropertyClassList[I] as TPropertyClassRec;
        // A record fits when its property type is the same type, has the same kind and same name
        // (compared ordinally), is a class the property's class inherits from, or is an interface
        // InterfaceInheritsFrom accepts.
        bool TypeMatches = object.Equals(Rec.PropertyType, PropType)
          || (TTypeInfoHelper.Kind(Rec.PropertyType) == TTypeInfoHelper.Kind(PropType) && string.CompareOrdinal(Rec.PropertyType.Name, PropType.Name) == 0)
          || (TTypeInfoHelper.Kind(PropType) == TTypeKind.tkClass && TTypeInfoHelper.Kind(Rec.PropertyType) == TTypeKind.tkClass && TObjectHelper.InheritsFrom(Elrevia.Vcl.TypInfo.Unit.GetTypeData(PropType).ClassType(), Elrevia.Vcl.TypInfo.Unit.GetTypeData(Rec.PropertyType).ClassType()))
          || (TTypeInfoHelper.Kind(PropType) == TTypeKind.tkInterface && TTypeInfoHelper.Kind(Rec.PropertyType) == TTypeKind.tkInterface && InterfaceInheritsFrom(Elrevia.Vcl.TypInfo.Unit.GetTypeData(PropType), Elrevia.Vcl.TypInfo.Unit.GetTypeData(Rec.PropertyType)));
        if (!TypeMatches) continue;
        if (Rec.ComponentClass != null && !TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.ClassOfObject(Obj), Rec.ComponentClass)) continue;
        if (Rec.ClassGroup != null && !object.Equals(Rec.ClassGroup, Elrevia.Vcl.Classes.Unit.ClassGroupOf(Obj))) continue;
        // An empty record name matches any property; otherwise the names must match by
        // CompareText.
        if (Elrevia.Vcl.Units.SysUtils.CompareText(Rec.PropertyName, "") != 0 && Elrevia.Vcl.Units.SysUtils.CompareText(PropInfo.Name, Rec.PropertyName) != 0) continue;
        // Rec replaces Best only when some rule makes it strictly more specific: it has a
        // component class and Best does not, it names the property and Best does not, its type is
        // exact and Best's is not, its type derives from Best's, or its component class derives
        // from Best's. Ties keep the earlier, newer entry. The rules are ORed, not ranked, so a
        // record that only adds a component class still replaces a Best that names the property.
        if (Best == null
          || (Best.ComponentClass == null && Rec.ComponentClass != null)
          || (Elrevia.Vcl.Units.SysUtils.CompareText(Best.PropertyName, "") == 0 && Elrevia.Vcl.Units.SysUtils.CompareText(Rec.PropertyName, "") != 0)
          || (!object.Equals(Best.PropertyType, PropType) && object.Equals(Rec.PropertyType, PropType))
          || (!object.Equals(Rec.PropertyType, Best.PropertyType)
            && ((TTypeInfoHelper.Kind(Rec.PropertyType) == TTypeKind.tkClass && TTypeInfoHelper.Kind(Best.PropertyType) == TTypeKind.tkClass && TObjectHelper.InheritsFrom(Elrevia.Vcl.TypInfo.Unit.GetTypeData(Rec.PropertyType).ClassType(), Elrevia.Vcl.TypInfo.Unit.GetTypeData(Best.PropertyType).ClassType()))
              || (TTypeInfoHelper.Kind(Rec.PropertyType) == TTypeKind.tkInterface && TTypeInfoHelper.Kind(Best.PropertyType) == TTypeKind.tkInterface && InterfaceInheritsFrom(Elrevia.Vcl.TypInfo.Unit.GetTypeData(Rec.PropertyType), Elrevia.Vcl.TypInfo.Unit.GetTypeData(Best.PropertyType)))))
          || (Rec.ComponentClass != null && Best.ComponentClass != null && !object.Equals(Rec.ComponentClass, Best.ComponentClass) && TObjectHelper.InheritsFrom(Rec.ComponentClass, Best.ComponentClass)))
          Best = Rec;
      }
      if (Best != null) return Best.EditorClass;
      // ahw is indexed by the ordinal of the type kind.
      return ahw[(int) TTypeInfoHelper.Kind(PropType)];
    }
    
    /// <summary>
    /// The next GetPropertyCandidates call for each class and filter rebuilds its list.
    /// </summary>
    public static void ClearCandidates() {
      if (PropertyCandidates != null) PropertyCandidates.Clear();
    }
    
    /// <summary>
    /// Looks up or builds the cached list for the instance's class and the filter, and returns a
    /// new TPropInfoList constructed from it, which the caller must Free. InitEdClasses runs only
    /// when a key's list is first built; a later call with InitEditors true on an already cached
    /// key does not run it again.
    /// </summary>
    internal static TPropInfoList GetPropertyCandidates(MarshalByRefObject Instance, TTypeKinds Filter, [DefaultParameterValue(false)] bool InitEditors) {
      TPropInfoList List;
      TPropertyCandidateKey Key = new TPropertyCandidateKey(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(Instance)), Filter);
      if (PropertyCandidates != null) List = PropertyCandidates[Key] as TPropInfoList; else List = null;
      if (List == null) {
        List = new TPropInfoList(Instance, Filter);
        if (PropertyCandidates == null) PropertyCandidates = new TPropertyCandidateHashTable();
        if (InitEditors) List.InitEdClasses(Instance);
        PropertyCandidates.Add(Key, List);
      }
      return new TPropInfoList(List);
    }
    
    public static void GetComponentProperties([In] IDesignerSelections Components, TTypeKinds Filter, [In] IDesigner Designer, TGetPropProc Proc, [DefaultParameterValue(null)] TPropertyEditorFilterFunc EditorFilterFunc) {
      // A null or empty selection yields no callbacks.
      if (Components != null && Components.Count != 0) {
        int ComponentCount = Components.Count;
        MarshalByRefObject FirstComponent = Components[0];
        ClassReference FirstClass = TObjectHelper.ClassType(Components[0]);
        TPropInfoList Candidates = GetPropertyCandidates(Components[0], Filter, true);
        try {
          // Walks backward so Delete(J) does not shift entries not yet visited.
          for (int J = Candidates.Count - 1; J >= 0; J--) {
            MemberInfo PropInfo = Candidates[J];
            TBasePropertyEditor.bt EditorClass = Candidates.GetEditorClass(J, FirstComponent);
            if (EditorClass == null) Candidates.Delete(J); else {
              // The editor set up here covers only the first component and is used to decide
              // whether the property is shown at all.
              TPropertyEditor Editor = EditorClass.__n44d8890f883820620ec58307(Designer, 1) as TPropertyEditor;
              IProperty Prop = Editor as IProperty;
              Editor.SetPropEntry(0, Components[0], PropInfo);
              Editor.Initialize();
              // Drops properties that cannot be read; read-only non-class properties unless
              // GShowReadOnlyProps is set; properties without paMultiSelect when more than one
              // component is selected; properties whose value is not available; and those the
              // optional filter rejects.
              if (!Elrevia.Vcl.TypInfo.Unit.CanRead(PropInfo)
                || (!Elrevia.Vcl.Design.DesignIntf.Unit.GShowReadOnlyProps && TTypeInfoHelper.Kind(TPropInfoHelper.PropType(PropInfo)) != TTypeKind.tkClass && !Elrevia.Vcl.TypInfo.Unit.CanWrite(PropInfo))
                || (ComponentCount > 1 && (Prop.GetAttributes() & TPropertyAttributes.paMultiSelect) == 0)
                || !Prop.ValueAvailable()
                || (EditorFilterFunc != null && !EditorFilterFunc(Prop)))
                Candidates.Delete(J);
            }
          }
          // Second pass: one candidate list per selected component, the first included again at
          // index 0.
          TList CandidateLists = new TList();
          try {
            CandidateLists.Capacity = ComponentCount;
            for (int J = 0; J < ComponentCount; J++) CandidateLists.Add(GetPropertyCandidates(Components[J], Filter, false));
            // Intersecting both ways leaves every list with the shared properties only. The loop
            // below reads List[J] with the same J as Candidates, so it relies on every list
            // holding them at the same positions.
            for (int J = 0; J < ComponentCount; J++) Candidates.Intersect(CandidateLists[J] as TPropInfoList);
            for (int J = 0; J < ComponentCount; J++) (CandidateLists[J] as TPropInfoList).Intersect(Candidates);
            int CandidateCount = Candidates.Count;
            for (int J = 0; J < CandidateCount; J++) {
              TBasePropertyEditor.bt EditorClass = Candidates.GetEditorClass(J, FirstComponent);
              if (EditorClass != null) {
                TPropertyEditor Editor = EditorClass.__n44d8890f883820620ec58307(Designer, ComponentCount) as TPropertyEditor;
                IProperty Prop = Editor as IProperty;
                bool Matching = true;
                for (int I = 0; I < ComponentCount; I++) {
                  TPropInfoList List = CandidateLists[I] as TPropInfoList;
                  // Components of the first component's class skip this check; for any other
                  // class, a different editor choice for this property drops it from the callback.
                  if (!object.Equals(TObjectHelper.ClassType(Components[I]), FirstClass) && !object.Equals(EditorClass, GetEditorClass(List[J], Components[I]))) {
                    Matching = false;
                    break;
                  }
                  Editor.SetPropEntry(I, Components[I], List[J]);
                }
                if (Matching) {
                  // Initialize runs only after every component's entry is set, and Proc sees the
                  // property only if its value is then available.
                  Editor.Initialize();
                  if (Prop.ValueAvailable()) Proc(Prop);
                }
              }
            }
          } finally {
            // The per-component lists and the holder list are freed even if an editor or Proc
            // raises; Candidates is freed by the outer finally.
            for (int J = 0; J < CandidateLists.Count; J++) (CandidateLists[J] as TPropInfoList).Free();
            CandidateLists.Free();
          }
        } finally {
          Candidates.Free();
        }
      }
    }
    
    /// <summary>
    /// Inserted at index 0, so the most recently registered mapper is asked first.
    /// </summary>
    internal static void RegisterPropertyMapper(TPropertyMapperFunc Mapper) {
      if (PropertyMapperList == null) PropertyMapperList = new TList();
      TPropertyMapperRec Rec = new TPropertyMapperRec();
      Rec.Group = Elrevia.Vcl.Classes.Unit.CurrentGroup;
      Rec.Mapper = Mapper;
      PropertyMapperList.Insert(0, Rec);
    }
    
    /// <summary>
    /// Inserted at index 0; GetComponentEditor then prefers the most derived class.
    /// </summary>
    internal static void RegisterComponentEditor([TAliasType(typeof(TComponentClass))] ClassReference ComponentClass, [TAliasType(typeof(TComponentEditorClass))] TBaseComponentEditor.bu EditorClass) {
      if (EditorList == null) EditorList = new TList();
      TComponentClassRec Rec = new TComponentClassRec();
      Rec.Group = Elrevia.Vcl.Classes.Unit.CurrentGroup;
      Rec.ComponentClass = ComponentClass;
      Rec.EditorClass = EditorClass;
      EditorList.Insert(0, Rec);
    }
    
    public static IComponentEditor GetComponentEditor(Component Component, [In] IDesigner Designer) {
      // Starts from the MarshalByRefObject class and TDefaultEditor, so a component with no
      // fitting registration gets the default editor.
      ClassReference BestClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(MarshalByRefObject).TypeHandle);
      TBaseComponentEditor.bu EditorClass = TDefaultEditor.MetaTDefaultEditor.Instance;
      if (EditorList != null) {
        int Count = EditorList.Count;
        for (int I = 0; I < Count; I++) {
          TComponentClassRec Rec = EditorList[I] as TComponentClassRec;
          // A record wins only if the component is an instance of its class and that class is
          // strictly derived from the best so far. So with editors for a class and its subclass, a
          // component of the subclass gets the subclass editor whatever their list order. A second
          // record for the same class loses, because it equals BestClass.
          if (Rec.ComponentClass.InstanceType().IsInstanceOfType(Component) && !object.Equals(Rec.ComponentClass, BestClass) && TObjectHelper.InheritsFrom(Rec.ComponentClass, BestClass)) {
            EditorClass = Rec.EditorClass;
            BestClass = Rec.ComponentClass;
          }
        }
      }
      return EditorClass.__n44d8890f883820620ec58307(Component, Designer) as IComponentEditor;
    }
    
    /// <summary>
    /// Appended, so editors for the same class come back in registration order.
    /// </summary>
    internal static void RegisterSelectionEditor([TAliasType(typeof(TClass))] ClassReference ComponentClass, [TAliasType(typeof(TSelectionEditorClass))] TBaseSelectionEditor.bv EditorClass) {
      if (SelectionEditorDefinitions == null) SelectionEditorDefinitions = new TSelectionEditorDefinitionList();
      SelectionEditorDefinitions.Add(new TSelectionEditorDefinition(ComponentClass, EditorClass));
    }
    
    /// <summary>
    /// An empty selection, or one made before any selection editor was registered, gives an empty
    /// list.
    /// </summary>
    public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer, [In] IDesignerSelections Selections) {
      // Result is taken from List before the list is filled; the same object is returned.
      TSelectionEditorList List = new TSelectionEditorList();
      ISelectionEditorList Result = List as ISelectionEditorList;
      if (Selections.Count > 0) {
        // Narrows CommonClass to the nearest class every selected item inherits from. Example: if
        // CommonClass starts at C and the next item's class shares only C's parent P with it, the
        // walk moves from C to P and stops there.
        ClassReference CommonClass = TObjectHelper.ClassType(Selections[0]);
        int SelectionCount = Selections.Count;
        for (int I = 1; I < SelectionCount; I++) {
          ClassReference ItemClass = TObjectHelper.ClassType(Selections[I]);
          // The walk stops at the root object class even if no narrower common ancestor exists.
          for (; !object.Equals(CommonClass, Elrevia.Delphi.Units.System.GetClassReference(typeof(object).TypeHandle)); CommonClass = TObjectHelper.ClassParent(CommonClass))
            if (TObjectHelper.InheritsFrom(ItemClass, CommonClass)) break;
        }
        // With no definitions registered the loop does not run.
        int DefinitionCount = SelectionEditorDefinitions == null ? 0 : SelectionEditorDefinitions.Count;
        for (int I = 0; I < DefinitionCount; I++)
          if (SelectionEditorDefinitions[I].Matches(CommonClass)) List.Add(SelectionEditorDefinitions[I].Editor.__n44d8890f883820620ec58307(Designer) as ISelectionEditor);
      }
      return Result;
    }
    
    public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer) {
      // Collects the designer's current selection into a fresh list.
      IDesignerSelections Selections = new TDesignerSelections() as IDesignerSelections;
      Designer.GetSelections(Selections);
      return GetSelectionEditors(Designer, Selections);
    }
    
    public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer, Component Component) {
      // A selection holding just this one component.
      IDesignerSelections Selections = new TDesignerSelections() as IDesignerSelections;
      Selections.Add(Component);
      return GetSelectionEditors(Designer, Selections);
    }
    
    /// <summary>
    /// Compares names, not class identity, walking from ClassType itself up through each parent; a
    /// null ClassType gives false.
    /// </summary>
    public static bool ClassInheritsFrom([TAliasType(typeof(TClass))] ClassReference ClassType, [In] string ClassName) {
      while (ClassType != null) {
        if (TObjectHelper.ClassNameIs(ClassType, ClassName)) return true;
        ClassType = TObjectHelper.ClassParent(ClassType);
      }
      return false;
    }
    
    /// <summary>
    /// False only when ClassType does not really inherit from AncestorClass yet has an ancestor
    /// with the same class name. If it inherits, or no ancestor has that name, the result is true.
    /// </summary>
    public static bool AncestorNameMatches([TAliasType(typeof(TClass))] ClassReference ClassType, [TAliasType(typeof(TClass))] ClassReference AncestorClass) {
      return !(!TObjectHelper.InheritsFrom(ClassType, AncestorClass) && ClassInheritsFrom(ClassType, TObjectHelper.ClassName(AncestorClass)));
    }
    
    /// <summary>
    /// Marks the bit OpenBit returns as in use and makes it CurrentGroup, so every Register call
    /// after this one stamps its records with the new group until CurrentGroup changes again.
    /// </summary>
    public static int NewEditorGroup() {
      if (EditorGroupList == null) EditorGroupList = new TBits();
      Elrevia.Vcl.Classes.Unit.CurrentGroup = EditorGroupList.OpenBit();
      EditorGroupList[Elrevia.Vcl.Classes.Unit.CurrentGroup] = true;
      return Elrevia.Vcl.Classes.Unit.CurrentGroup;
    }
    
    public static void NotifyGroupChange(TGroupChangeProc AProc) {
      // Removing first keeps a callback from being listed twice.
      UnnotifyGroupChange(AProc);
      if (GroupNotifyList == null) GroupNotifyList = new TList();
      GroupNotifyList.Add(AProc);
    }
    
    public static void UnnotifyGroupChange(TGroupChangeProc AProc) {
      if (GroupNotifyList != null) GroupNotifyList.Remove(AProc);
    }
    
    /// <summary>
    /// Each registry is walked backward so deleting an entry does not skip the next one. Listeners
    /// are called after the records are gone, newest listener first, and the group's bit is cleared
    /// last; an out-of-range group number leaves the bits untouched.
    /// </summary>
    public static void FreeEditorGroup(int Group) {
      if (PropertyClassList != null)
        for (int I = PropertyClassList.Count - 1; I > -1; I--) {
          TPropertyClassRec Rec = PropertyClassList[I] as TPropertyClassRec;
          if (Rec.Group == Group) PropertyClassList.Delete(I);
        }
      if (EditorList != null)
        for (int I = EditorList.Count - 1; I > -1; I--) {
          TComponentClassRec Rec = EditorList[I] as TComponentClassRec;
          if (Rec.Group == Group) EditorList.Delete(I);
        }
      if (PropertyMapperList != null)
        for (int I = PropertyMapperList.Count - 1; I >= 0; I--) {
          TPropertyMapperRec Rec = PropertyMapperList[I] as TPropertyMapperRec;
          if (Rec.Group == Group) PropertyMapperList.Delete(I);
        }
      if (SelectionEditorDefinitions != null)
        for (int I = SelectionEditorDefinitions.Count - 1; I >= 0; I--) {
          TSelectionEditorDefinition Definition = SelectionEditorDefinitions[I];
          if (Definition.Group == Group) SelectionEditorDefinitions.Delete(I);
        }
      if (GroupNotifyList != null)
        for (int I = GroupNotifyList.Count - 1; I >= 0; I--)
          (GroupNotifyList[I] as TGroupChangeProc)(Group);
      if (EditorGroupList != null && Group >= 0 && Group < EditorGroupList.Size) EditorGroupList[Group] = false;
    }
    
    /// <summary>
    /// Clears the DesignIntf slots so registrations made after this point no longer reach these
    /// registries.
    /// </summary>
    public static void Finalization() {
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditorProc = null;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyMapperProc = null;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditorProc = null;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditorProc = null;
      Elrevia.Vcl.Design.DesignIntf.Unit.SetPropertyEditorGroupProc = null;
    }
    
    /// <summary>
    /// Routes DesignIntf's registration slots to this unit's methods; the static constructor calls
    /// this last.
    /// </summary>
    public static void Initialization() {
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditorProc = RegisterPropertyEditor;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyMapperProc = RegisterPropertyMapper;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditorProc = RegisterComponentEditor;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditorProc = RegisterSelectionEditor;
      Elrevia.Vcl.Design.DesignIntf.Unit.SetPropertyEditorGroupProc = SetPropertyEditorGroup;
    }
    
    // this static constructor initializes variables of the "Unit"
    static Unit() {
      // Default editors by type kind ordinal. Entries 2 and 9 share the char editor; 5, 10 and 11
      // share the string editor; 0, 13, 14 and 17 are null.
      TBasePropertyEditor.bt[] KindEditors = new TBasePropertyEditor.bt[18];
      KindEditors[0] = null;
      KindEditors[1] = TIntegerProperty.ci.zr;
      KindEditors[2] = TCharProperty.cm.zv;
      KindEditors[3] = TEnumProperty.cn.zw;
      KindEditors[4] = TFloatProperty.co.zx;
      KindEditors[5] = TStringProperty.cp.zy;
      KindEditors[6] = TSetProperty.cq.zz;
      KindEditors[7] = TClassProperty.ct.aac;
      KindEditors[8] = TMethodProperty.db.aai;
      KindEditors[9] = TCharProperty.cm.zv;
      KindEditors[10] = TStringProperty.cp.zy;
      KindEditors[11] = TStringProperty.cp.zy;
      KindEditors[12] = TVariantProperty.dc.aaj;
      KindEditors[13] = null;
      KindEditors[14] = null;
      KindEditors[15] = TInterfaceProperty.de.aal;
      KindEditors[16] = TInt64Property.dg.aan;
      KindEditors[17] = null;
      
      ahw = KindEditors;
      
      // Left null here; RegisterPropertyMapper and RegisterComponentEditor create the lists on
      // first use.
      PropertyMapperList = null;
      EditorList = null;
      
      string[] Names = new string[21];
      Names[0] = "Unassigned";
      Names[1] = "Null";
      Names[2] = "Smallint";
      Names[3] = "Integer";
      Names[4] = "Single";
      Names[5] = "Double";
      Names[6] = "Currency";
      Names[7] = "Date";
      Names[8] = "OleStr";
      Names[9] = "";
      Names[10] = "";
      Names[11] = "Boolean";
      Names[12] = "";
      Names[13] = "";
      Names[14] = "";
      Names[15] = "";
      Names[16] = "Shortint";
      Names[17] = "Byte";
      Names[18] = "Word";
      Names[19] = "LongWord";
      Names[20] = "Int64";
      
      VarTypeNames = Names;
      // Runs the static constructors of the units this one uses first, so their state exists
      // before Initialization fills the DesignIntf slots.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignMenus.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ActnList.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignConst.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.RTLConsts.Unit).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Proxies.Unit).TypeHandle);
      // Adds Finalization to the handlers collected by AddFinalization, then installs the
      // registration slots.
      Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
      Initialization();
    }
  }
}
