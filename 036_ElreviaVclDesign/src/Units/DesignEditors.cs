/*
 * Keeps static registries of property editors, property mappers, component editors, selection
 * editors and component guidelines, and answers lookups against them for a form designer.
 * InstallDesignIntfProcs routes DesignIntf's registration hooks to the Register methods here. Each
 * registration is stamped with Classes.CurrentGroup, which NewEditorGroup sets, so FreeEditorGroup
 * can later drop a whole group of entries at once. GetComponentProperties is the main consumer: it
 * takes cached per-class property lists, drops properties without a usable editor, intersects the
 * lists across all selected components and passes one IProperty per shared property to a callback.
 * Component editors, selection editors and guidelines are chosen by walking class ancestry.
 */
using System;
using System.Collections;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.Units;
namespace Elrevia.Vcl.Design.Units
{
  public sealed partial class DesignEditors
  {
    #region Constructors
    
    /// <summary>
    /// Fills the kind-indexed default editor table and the variant type-name table, and resets two
    /// registries. It then runs the class constructors of the units this one depends on, so their
    /// state is ready first. It registers Finalization with the runtime and, as the last step,
    /// installs the DesignIntf hooks, so registrations can only arrive once everything above is set
    /// up.
    /// </summary>
    static DesignEditors()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors).TypeHandle);
      // Indexed by (int)TTypeKind in GetEditorClass as the fallback when no registered editor
      // matches. A null slot means that kind gets no editor, and GetComponentProperties then drops
      // the property.
      DesignEditors.PropClassMap = new TBasePropertyEditor.PropertyEditorClass[]{null, TIntegerProperty.IntegerPropertyHolder.Instance, TCharProperty.CharPropertyHolder.Instance, TEnumProperty.EnumPropertyHolder.Instance, TFloatProperty.FloatPropertyHolder.Instance, TStringProperty.StringPropertyHolder.Instance, TSetProperty.SetPropertyHolder.Instance, TClassProperty.ClassPropertyHolder.Instance, TMethodProperty.MethodPropertyHolder.Instance, TCharProperty.CharPropertyHolder.Instance, TStringProperty.StringPropertyHolder.Instance, TStringProperty.StringPropertyHolder.Instance, TVariantProperty.VariantPropertyHolder.Instance, null, null, TInterfaceProperty.InterfacePropertyHolder.Instance, TInt64Property.Int64PropertyHolder.Instance, null};
      DesignEditors.PropertyMapperList = null;
      DesignEditors.ComponentClassList = null;
      DesignEditors.VarTypeNames = new string[]{"Unassigned", "Null", "Smallint", "Integer", "Single", "Double", "Currency", "Date", "OleStr", "", "", "Boolean", "", "", "", "", "Shortint", "Byte", "Word", "LongWord", "Int64"};
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Types).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Contnrs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.TypInfo).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Menus).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignIntf).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignMenus).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnList).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignConst).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.RTLConsts).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignEditors.EditorTypeFields).TypeHandle);
      Elrevia.Delphi.Units.System.AddFinalizer(new _FinalizeHandler(DesignEditors.Finalization));
      DesignEditors.InstallDesignIntfProcs();
    }
    
    #endregion Constructors
    
    #region Methods
    
    public static bool PossibleStream([In] string S)
    {
      int I = 0;
      int E = 0;
      bool Result = true;
      // E is the length minus 5. For strings of six characters or fewer, E is 1 or less, the loop
      // body never runs and the result is false. A null string is treated as length 0.
      E = ((S == null)?0:S.Length) - 6 + 1;
      for(I = 1; I <= (E - 1); ++ I)
      {
        switch (S[I - 1])
        {
          case 'O':
          case 'o':
            if (Elrevia.Vcl.Units.SysUtils.CompareText(Elrevia.Delphi.Units.System.Copy(S, I, 6), "OBJECT") == 0)
              return Result;
            
            break;
            
          case 'I':
          case 'i':
            if (Elrevia.Vcl.Units.SysUtils.CompareText(Elrevia.Delphi.Units.System.Copy(S, I, 6), "INLINE") == 0)
              return Result;
            
            break;
            
        }
        switch (S[I - 1])
        {
          case (char)9:
          case (char)10:
          case (char)13:
          case (char)32:
            break;
            
          default:
            return false;
        }
      }
      return false;
    }
    internal static bool InterfaceInheritsFrom(TTypeData Child, TTypeData Parent)
    {
      bool Result = false;
      return Result;
    }
    /// <summary>
    /// Entries are inserted at the front, so the newest registration is scanned first in
    /// GetEditorClass. When matches are equally specific, the first one seen is kept, so a later
    /// registration overrides an earlier one.
    /// </summary>
    internal static void RegisterPropertyEditor(System.Type PropertyType, [TAliasType(typeof(ClassReference))] ClassReference ComponentClass, [In] string PropertyName, TBasePropertyEditor.PropertyEditorClass EditorClass)
    {
      if (DesignEditors.PropertyClassList == null)
        DesignEditors.PropertyClassList = new TList();
      PropertyEditorEntry pep = new PropertyEditorEntry();
      pep.Group = Elrevia.Vcl.Units.Classes.CurrentGroup;
      pep.PropertyType = PropertyType;
      pep.ComponentClass = ComponentClass;
      pep.PropertyName = "";
      pep.ClassGroup = null;
      // A property name only narrows the entry when a component class is given. With a null
      // ComponentClass the entry applies to every property of the type, whatever name was passed.
      if (ComponentClass != null)
        pep.PropertyName = PropertyName;
      pep.EditorClass = EditorClass;
      DesignEditors.PropertyClassList.Insert(0, (object)pep);
    }
    /// <summary>
    /// Sets the class group on the first entry that uses EditorClass, which is the most recently
    /// registered one because RegisterPropertyEditor inserts at the front. Older entries with the
    /// same editor class are left unchanged.
    /// </summary>
    internal static void SetPropertyEditorGroup(TBasePropertyEditor.PropertyEditorClass EditorClass, [TAliasType(typeof(ClassReference))] ClassReference GroupClass)
    {
      int I = 0;
      PropertyEditorEntry pep;
      for(I = 0; I <= (DesignEditors.PropertyClassList.Count - 1); ++ I)
      {
        pep = DesignEditors.PropertyClassList.get_Items(I) as PropertyEditorEntry;
        if (object.Equals((object)pep.EditorClass, (object)EditorClass))
        {
          pep.ClassGroup = Elrevia.Vcl.Units.Classes.ClassGroupOf(GroupClass);
          break;
        }
      }
    }
    /// <summary>
    /// Resolves the editor class for one property of Obj in three stages. Registered mappers are
    /// tried first, newest first, and the first non-null answer wins outright. Otherwise every
    /// registered entry is checked against the property type, component class, class group and
    /// property name, and the most specific match is kept. If nothing matches, the default for the
    /// property's type kind comes from PropClassMap.
    /// </summary>
    internal static TBasePropertyEditor.PropertyEditorClass GetEditorClass(MemberInfo PropInfo, System.MarshalByRefObject Obj)
    {
      TBasePropertyEditor.PropertyEditorClass result;
      int I = 0;
      System.Type PropType = null;
      TTypeKind Kind = default(TTypeKind);
      int I_1 = 0;
      PropertyMapperEntry pme = null;
      PropertyEditorEntry BestMatch;
      PropertyEditorEntry pep_1;
      TTypeKind pepKind;
      if (DesignEditors.PropertyMapperList != null)
      {
        for(I_1 = 0; I_1 <= (DesignEditors.PropertyMapperList.Count - 1); ++ I_1)
        {
          pme = DesignEditors.PropertyMapperList.get_Items(I_1) as PropertyMapperEntry;
          result = pme.Mapper(Obj, PropInfo);
          if (result != null)
            return result;
        }
      }
      PropType = TPropInfoHelper.PropType(PropInfo);
      Kind = TTypeInfoHelper.Kind(PropType);
      I = 0;
      BestMatch = null;
      while (I < DesignEditors.PropertyClassList.Count)
      {
        pep_1 = DesignEditors.PropertyClassList.get_Items(I) as PropertyEditorEntry;
        pepKind = TTypeInfoHelper.Kind(pep_1.PropertyType);
        // An entry's type applies if it is the same type, or the same kind with the same type
        // name. For class kinds, the property's class may also descend from the entry's class.
        if (object.Equals((object)pep_1.PropertyType, (object)PropType) || (pepKind == Kind && ((Elrevia.Delphi.Units.System.CompareStrings(pep_1.PropertyType.Name, PropType.Name) == 0 || (Kind == TTypeKind.tkClass && pepKind == TTypeKind.tkClass && Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Vcl.Units.TypInfo.GetTypeData(PropType).ClassType(), Elrevia.Vcl.Units.TypInfo.GetTypeData(pep_1.PropertyType).ClassType())) || (Kind == TTypeKind.tkInterface && pepKind == TTypeKind.tkInterface && DesignEditors.InterfaceInheritsFrom(Elrevia.Vcl.Units.TypInfo.GetTypeData(PropType), Elrevia.Vcl.Units.TypInfo.GetTypeData(pep_1.PropertyType)))))))
        {
          // A null ComponentClass matches any object; otherwise Obj's class must inherit from it.
          if (pep_1.ComponentClass == null || Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.ClassOf(Obj), pep_1.ComponentClass))
          {
            // A null ClassGroup applies to any group; otherwise Obj must belong to exactly that
            // group.
            if (pep_1.ClassGroup == null || object.Equals((object)pep_1.ClassGroup, (object)Elrevia.Vcl.Units.Classes.ClassGroupOf(Obj)))
            {
              // An empty PropertyName applies to every property; otherwise the names must match
              // ignoring case.
              if (Elrevia.Delphi.Units.System.CompareStrings(pep_1.PropertyName, "") == 0 || Elrevia.Vcl.Units.SysUtils.CompareText(PropInfo.Name, pep_1.PropertyName) == 0)
              {
                // The candidate replaces BestMatch if any of these holds, checked in order. It
                // names a component class where the best does not. It names a property where the
                // best does not. Its type equals the property type exactly while the best's does
                // not. Its class type descends from the best's class type. Or its component class
                // descends from the best's, different component class.
                if (BestMatch == null || ((BestMatch.ComponentClass == null && pep_1.ComponentClass != null) || ((Elrevia.Delphi.Units.System.CompareStrings(BestMatch.PropertyName, "") == 0 && Elrevia.Delphi.Units.System.CompareStrings(pep_1.PropertyName, "") != 0) || ((!object.Equals((object)BestMatch.PropertyType, (object)PropType) && object.Equals((object)pep_1.PropertyType, (object)PropType)) || (!object.Equals((object)pep_1.PropertyType, (object)BestMatch.PropertyType) && ((pepKind == TTypeKind.tkClass && TTypeInfoHelper.Kind(BestMatch.PropertyType) == TTypeKind.tkClass && Elrevia.Delphi.TObjectHelper.InheritsFrom(Elrevia.Vcl.Units.TypInfo.GetTypeData(pep_1.PropertyType).ClassType(), Elrevia.Vcl.Units.TypInfo.GetTypeData(BestMatch.PropertyType).ClassType())) || (pepKind == TTypeKind.tkInterface && TTypeInfoHelper.Kind(BestMatch.PropertyType) == TTypeKind.tkInterface && DesignEditors.InterfaceInheritsFrom(Elrevia.Vcl.Units.TypInfo.GetTypeData(pep_1.PropertyType), Elrevia.Vcl.Units.TypInfo.GetTypeData(BestMatch.PropertyType)))) || ((pep_1.ComponentClass != null && BestMatch.ComponentClass != null) && !object.Equals((object)pep_1.ComponentClass, (object)BestMatch.ComponentClass) && Elrevia.Delphi.TObjectHelper.InheritsFrom(pep_1.ComponentClass, BestMatch.ComponentClass)))))))
                  BestMatch = pep_1;
              }
            }
          }
        }
        I++;
      }
      if (BestMatch != null)
        result = BestMatch.EditorClass;
      else
        result = DesignEditors.PropClassMap[(int)Kind];
      return result;
    }
    /// <summary>
    /// Empties the per-class property list cache used by GetPropInfoList, so the next request
    /// rebuilds lists from the current registrations.
    /// </summary>
    public static void ClearCandidates()
    {
      if (DesignEditors.PropertyCandidates != null)
        DesignEditors.PropertyCandidates.Clear();
    }
    /// <summary>
    /// Property lists are cached per class and filter in PropertyCandidates. The caller always gets
    /// a new copy, so its Delete and Intersect calls leave the cached list intact. InitEdClasses
    /// only takes effect when the list is first built: a cached list made by a call that passed
    /// false is not initialised by a later call that passes true.
    /// </summary>
    internal static PropertyInfoList GetPropInfoList(System.MarshalByRefObject Instance, TTypeKinds Filter, 
      [DefaultParameterValue(false)] bool InitEdClasses)
    {
      PropertyInfoList result;
      TypeFilterKey cand = new TypeFilterKey(Elrevia.Delphi.TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOf(Instance)), Filter);
      PropertyInfoList PropList = null;
      if (DesignEditors.PropertyCandidates != null)
        PropList = DesignEditors.PropertyCandidates[(object)cand] as PropertyInfoList;
      if (PropList == null)
      {
        PropList = new PropertyInfoList(Instance, Filter);
        if (DesignEditors.PropertyCandidates == null)
          DesignEditors.PropertyCandidates = new TypeFilterTable();
        if (InitEdClasses)
          PropList.InitEdClasses(Instance);
        DesignEditors.PropertyCandidates.Add((object)cand, (object)PropList);
      }
      PropertyInfoList pil = new PropertyInfoList(PropList);
      result = pil;
      return result;
    }
    /// <summary>
    /// Reports the properties that every selected component shares, one IProperty each, through
    /// Proc. The first component's list decides which properties are candidates. Each other
    /// component's list is then intersected with it so that index K means the same property in
    /// every list. Each editor is then bound to that property on all components before it is
    /// initialised and reported.
    /// </summary>
    public static void GetComponentProperties([In] IDesignerSelections Components, 
      TTypeKinds Filter, 
      [In] IDesigner Designer, 
      TGetPropProc Proc, [DefaultParameterValue(null)] TPropertyEditorFilterFunc EditorFilterFunc)
    {
      int I = 0;
      int J = 0;
      TObjectList PropInfoLists = null;
      int ClassCount = 0;
      int K = 0;
      System.Reflection.MemberInfo P = null;
      TBasePropertyEditor.PropertyEditorClass EditorClass = null;
      System.MarshalByRefObject ComponentClasses = null;
      ClassReference ComponentClass = null;
      PropertyInfoList PropInfoList = null;
      TBasePropertyEditor Editor = null;
      IProperty Prop = null;
      bool Same = false;
      IDesignerSelections DesignerSelections = null;
      ISelectionEditorList SelectionEditors = null;
      IInterfaceList FilterList = null;
      ISelectionPropertyFilter Filter_1 = null;
      IInterfaceList FilteredList = null;
      // An empty or null selection reports nothing.
      if (Components == null || Components.Count == 0)
        return;
      // Only with a designer are selection editors consulted. The ones that support
      // ISelectionPropertyFilter are collected, and if there is at least one, properties are
      // gathered into FilteredList rather than sent straight to Proc.
      if (Designer != null)
      {
        DesignerSelections = new TDesignerSelections();
        Designer.GetSelections(DesignerSelections);
        SelectionEditors = DesignEditors.GetSelectionEditors(Designer, DesignerSelections);
        if (SelectionEditors != null && SelectionEditors.Count > 0)
        {
          FilterList = new TInterfaceList();
          for(J = 0; J <= (SelectionEditors.Count - 1); ++ J)
          {
            object tempObject0;
            if (Elrevia.Vcl.Units.SysUtils.Supports(SelectionEditors[J], typeof(ISelectionPropertyFilter).TypeHandle, out tempObject0))
              FilterList.Add(Filter_1 = tempObject0 as ISelectionPropertyFilter);
          }
          if (FilterList != null && FilterList.GetCount() > 0)
            FilteredList = new TInterfaceList();
        }
      }
      ClassCount = Components.Count;
      K = 0;
      ComponentClasses = Components[0];
      ComponentClass = Elrevia.Delphi.TObjectHelper.ClassType(ComponentClasses);
      // Passing true asks for editor classes to be initialised on the first component's list,
      // which is then trimmed below. The other components' lists are fetched later without that
      // step.
      PropInfoList = DesignEditors.GetPropInfoList(Components[0], Filter, true);
      try
      {
        // Walks backwards so that Delete(K) only shifts entries that have already been visited.
        for(K = (PropInfoList.Count - 1); K >= 0; -- K)
        {
          P = PropInfoList[K];
          EditorClass = PropInfoList.GetEditorClass(K, ComponentClasses);
          if (EditorClass == null)
          {
            PropInfoList.Delete(K);
            continue;
          }
          // A trial editor bound only to the first component decides whether the property is shown
          // at all.
          Editor = EditorClass.Create(Designer, 1) as TBasePropertyEditor;
          Prop = Editor as IProperty;
          ((Editor) as TPropertyEditor).SetPropEntry(0, Components[0], P);
          ((Editor) as TPropertyEditor).Initialize();
          // The property is kept when all of these hold. It is readable. It is writable, of class
          // kind, or read-only properties are set to be shown. There is one component, or the
          // editor allows multi-select. A value is available. Any EditorFilterFunc accepts it.
          // Otherwise it is deleted.
          if (!((Elrevia.Vcl.Units.TypInfo.CanRead(P) && (DesignIntf.GShowReadOnlyProps || TTypeInfoHelper.Kind(TPropInfoHelper.PropType(P)) == TTypeKind.tkClass || Elrevia.Vcl.Units.TypInfo.CanWrite(P)) && ((ClassCount <= 1 || (Prop.GetAttributes() & TPropertyAttributes.paMultiSelect) != 0) && Prop.ValueAvailable() && (EditorFilterFunc == null || EditorFilterFunc(Prop)))) == false))
            continue;
          PropInfoList.Delete(K);
        }
        PropInfoLists = new TObjectList();
        try
        {
          PropInfoLists.Capacity = ClassCount;
          for(I = 0; I <= (ClassCount - 1); ++ I)
            PropInfoLists.Add(DesignEditors.GetPropInfoList(Components[I], Filter, false));
          // Intersecting in both directions leaves every list holding the same properties in the
          // same order, which the shared index K below relies on.
          for(I = 0; I <= (ClassCount - 1); ++ I)
            PropInfoList.Intersect((PropInfoLists.get_Items(I) as PropertyInfoList));
          for(I = 0; I <= (ClassCount - 1); ++ I)
            (PropInfoLists.get_Items(I) as PropertyInfoList).Intersect(PropInfoList);
          for(K = 0; K <= (PropInfoList.Count - 1); ++ K)
          {
            EditorClass = PropInfoList.GetEditorClass(K, ComponentClasses);
            if (EditorClass != null)
            {
              Editor = EditorClass.Create(Designer, ClassCount) as TBasePropertyEditor;
              Prop = Editor as IProperty;
              Same = true;
              // Skips the property only when a component has a different class from the first one
              // and also resolves a different editor class for it. Components of the first
              // component's class are bound without that check.
              for(I = 0; I <= (ClassCount - 1); ++ I)
              {
                if (!object.Equals((object)Elrevia.Delphi.TObjectHelper.ClassType(Components[I]), (object)ComponentClass) && !object.Equals((object)EditorClass, (object)DesignEditors.GetEditorClass((PropInfoLists.get_Items(I) as PropertyInfoList)[K], Components[I])))
                {
                  Same = false;
                  break;
                }
                ((Editor) as TPropertyEditor).SetPropEntry(I, Components[I], (PropInfoLists.get_Items(I) as PropertyInfoList)[K]);
              }
              if (Same)
              {
                ((Editor) as TPropertyEditor).Initialize();
                if (Prop.ValueAvailable())
                {
                  // With no property filters the property goes straight to Proc. Otherwise it is
                  // held so the filters can see the whole set first.
                  if (FilteredList == null)
                    Proc(Prop);
                  else
                    FilteredList.Add(Prop);
                }
              }
            }
          }
          if (FilteredList != null)
          {
            // Each filter may change FilteredList in place before the remaining entries are passed
            // to Proc, in list order.
            for(I = 0; I <= (FilterList.GetCount() - 1); ++ I)
              (FilterList.Get(I) as ISelectionPropertyFilter).FilterProperties(Components, FilteredList);
            for(I = 0; I <= (FilteredList.GetCount() - 1); ++ I)
              Proc(FilteredList.Get(I) as IProperty);
          }
        }
        finally
        {
          // Frees the per-component list container even if a callback or filter throws. Its owned
          // lists are assumed to go with it as an object list.
          PropInfoLists.Free();
        }
      }
      finally
      {
        PropInfoList.Free();
      }
    }
    /// <summary>
    /// Mappers are inserted at the front, so the newest one is asked first in GetEditorClass, and
    /// any non-null answer there bypasses normal editor matching.
    /// </summary>
    internal static void RegisterPropertyMapper(TPropertyMapperFunc Mapper)
    {
      if (DesignEditors.PropertyMapperList == null)
        DesignEditors.PropertyMapperList = new TList();
      PropertyMapperEntry Entry = new PropertyMapperEntry();
      Entry.Group = Elrevia.Vcl.Units.Classes.CurrentGroup;
      Entry.Mapper = Mapper;
      DesignEditors.PropertyMapperList.Insert(0, (object)Entry);
    }
    /// <summary>
    /// Inserted at the front. In GetComponentEditor, a later entry for the same class never
    /// replaces an earlier one, so the newest registration for a class wins.
    /// </summary>
    internal static void RegisterComponentEditor([TAliasType(typeof(ClassReference))] ClassReference ComponentClass, TBaseComponentEditor.ComponentEditorFactory ComponentEditor)
    {
      if (DesignEditors.ComponentClassList == null)
        DesignEditors.ComponentClassList = new TList();
      ObjectBase cep = new ObjectBase();
      cep.Group = Elrevia.Vcl.Units.Classes.CurrentGroup;
      cep.ComponentClass = ComponentClass;
      cep.EditorClass = ComponentEditor;
      DesignEditors.ComponentClassList.Insert(0, (object)cep);
    }
    /// <summary>
    /// Starts with MarshalByRefObject and the default editor. An entry is taken when the component
    /// is an instance of its class and that class is a strict descendant of the current best. The
    /// most derived registered class wins. For example, with entries for A and for B (which derives
    /// from A), a B instance gets B's editor in either list order.
    /// </summary>
    public static IComponentEditor GetComponentEditor(Component Component, 
      [In] IDesigner Designer)
    {
      IComponentEditor result;
      int I = 0;
      ObjectBase cep;
      ClassReference ComponentClass = Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(System.MarshalByRefObject).TypeHandle);
      TBaseComponentEditor.ComponentEditorFactory EditorClass = TDefaultEditor.DefaultEditorHolder.Instance;
      if (DesignEditors.ComponentClassList != null)
        for(I = 0; I <= (DesignEditors.ComponentClassList.Count - 1); ++ I)
        {
          cep = DesignEditors.ComponentClassList.get_Items(I) as ObjectBase;
          if (cep.ComponentClass.InstanceType().IsInstanceOfType(Component) && !object.Equals((object)cep.ComponentClass, (object)ComponentClass) && Elrevia.Delphi.TObjectHelper.InheritsFrom(cep.ComponentClass, ComponentClass))
          {
            EditorClass = cep.EditorClass;
            ComponentClass = cep.ComponentClass;
          }
        }
      result = (EditorClass.Create(Component, Designer) as TBaseComponentEditor) as IComponentEditor;
      return result;
    }
    /// <summary>
    /// Selection editors are appended, not inserted at the front, so GetSelectionEditors creates
    /// them in registration order.
    /// </summary>
    internal static void RegisterSelectionEditor([TAliasType(typeof(ClassReference))] ClassReference AClass, TBaseSelectionEditor.SelectionEditorFactory AEditor)
    {
      if (DesignEditors.SelectionEditorDefinitionList == null)
        DesignEditors.SelectionEditorDefinitionList = new SelectionEditorEntryList();
      ((TList)DesignEditors.SelectionEditorDefinitionList).Add(new ClassFilter(AClass, AEditor));
    }
    /// <summary>
    /// Finds the nearest class shared by every selected object and creates each registered
    /// selection editor whose filter matches that class. An empty selection gives an empty
    /// collection.
    /// </summary>
    public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer, 
      [In] IDesignerSelections Selections)
    {
      ISelectionEditorList result;
      int I = 0;
      ClassReference ml = null;
      int I_1 = 0;
      ClassReference cl = null;
      SelectionEditorCollection tempObject0;
      result = (tempObject0 = new SelectionEditorCollection());
      if (Selections.Count > 0)
      {
        ml = Elrevia.Delphi.TObjectHelper.ClassType(Selections[0]);
        // Narrows ml to a common ancestor. With B and C both derived from A, selecting a B and
        // then a C starts ml at B. C does not inherit from B, so ml climbs to A, where the loop
        // stops. The climb also stops at the object class.
        for(I_1 = 1; I_1 <= (Selections.Count - 1); ++ I_1)
        {
          cl = Elrevia.Delphi.TObjectHelper.ClassType(Selections[I_1]);
          while (!object.Equals((object)ml, (object)Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(object).TypeHandle)))
          {
            if (!Elrevia.Delphi.TObjectHelper.InheritsFrom(cl, ml))
              ml = Elrevia.Delphi.TObjectHelper.ClassParent(ml);
            else
              break;
          }
        }
        for(I = 0; DesignEditors.SelectionEditorDefinitionList != null && I <= (DesignEditors.SelectionEditorDefinitionList.Count - 1); ++ I)
          if (DesignEditors.SelectionEditorDefinitionList[I].Matches(ml))
            tempObject0.Add((((DesignEditors.SelectionEditorDefinitionList[I].Editor.Create(Designer) as TBaseSelectionEditor)) as ISelectionEditor));
      }
      return result;
    }
    /// <summary>
    /// Uses the designer's current selection.
    /// </summary>
    public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer)
    {
      ISelectionEditorList result;
      IDesignerSelections Selections = new TDesignerSelections();
      Designer.GetSelections(Selections);
      result = DesignEditors.GetSelectionEditors(Designer, Selections);
      return result;
    }
    /// <summary>
    /// Treats the single component as the whole selection.
    /// </summary>
    public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer, Component Component)
    {
      ISelectionEditorList result;
      IDesignerSelections Selections = new TDesignerSelections();
      Selections.Add(Component);
      result = DesignEditors.GetSelectionEditors(Designer, Selections);
      return result;
    }
    /// <summary>
    /// Compares by class name rather than class identity, walking from ClassType up through each
    /// parent. A null ClassType gives false.
    /// </summary>
    public static bool ClassInheritsFrom([TAliasType(typeof(ClassReference))] ClassReference ClassType, 
      [In] string ClassName)
    {
      bool result = true;
      if (ClassType != null)
        do
        {
          if (Elrevia.Delphi.TObjectHelper.ClassNameIs(ClassType, ClassName))
            return result;
          ClassType = Elrevia.Delphi.TObjectHelper.ClassParent(ClassType);
        } while (ClassType != null);
      result = false;
      return result;
    }
    /// <summary>
    /// Returns false only when ClassType does not really inherit from AncestorClass, yet has an
    /// ancestor whose name equals AncestorClass's name, meaning a different class with the same
    /// name. In every other case it returns true.
    /// </summary>
    public static bool AncestorNameMatches([TAliasType(typeof(ClassReference))] ClassReference ClassType, 
      [TAliasType(typeof(ClassReference))] ClassReference AncestorClass)
    {
      bool result = false;
      if (!(Elrevia.Delphi.TObjectHelper.InheritsFrom(ClassType, AncestorClass)) && DesignEditors.ClassInheritsFrom(ClassType, Elrevia.Delphi.TObjectHelper.ClassName(AncestorClass)))
        result = false;
      else
        result = true;
      return result;
    }
    /// <summary>
    /// Reserves the bit index that OpenBit returns and makes it Classes.CurrentGroup, which every
    /// later Register call stamps on its entries. The bit stays set until FreeEditorGroup clears
    /// it.
    /// </summary>
    public static int NewEditorGroup()
    {
      int result;
      if (DesignEditors.EditorGroupList == null)
        DesignEditors.EditorGroupList = new TBits();
      Elrevia.Vcl.Units.Classes.CurrentGroup = DesignEditors.EditorGroupList.OpenBit();
      DesignEditors.EditorGroupList.set_Bits(Elrevia.Vcl.Units.Classes.CurrentGroup, true);
      result = Elrevia.Vcl.Units.Classes.CurrentGroup;
      return result;
    }
    public static void NotifyGroupChange(TGroupChangeProc AProc)
    {
      // Removing first means a callback registered twice is still only stored once.
      DesignEditors.UnnotifyGroupChange(AProc);
      if (DesignEditors.GroupNotifyList == null)
        DesignEditors.GroupNotifyList = new TList();
      DesignEditors.GroupNotifyList.Add(AProc as object);
    }
    public static void UnnotifyGroupChange(TGroupChangeProc AProc)
    {
      if (DesignEditors.GroupNotifyList != null)
        DesignEditors.GroupNotifyList.Remove(AProc as object);
    }
    /// <summary>
    /// Deletes every registry entry stamped with Group, walking each list backwards so that
    /// deletions do not skip entries. It then tells the listeners, last registered first, and
    /// releases the group bit so a later NewEditorGroup can reuse that index.
    /// </summary>
    public static void FreeEditorGroup(int Group)
    {
      int I = 0;
      PropertyEditorEntry PEntry;
      ObjectBase CEntry;
      PropertyMapperEntry EEntry;
      ClassFilter SEntry;
      for(I = (DesignEditors.PropertyClassList == null ? -1 : DesignEditors.PropertyClassList.Count - 1); I > (-1); -- I)
      {
        PEntry = DesignEditors.PropertyClassList.get_Items(I) as PropertyEditorEntry;
        if (PEntry.Group == Group)
          DesignEditors.PropertyClassList.Delete(I);
      }
      for(I = (DesignEditors.ComponentClassList == null ? -1 : DesignEditors.ComponentClassList.Count - 1); I > (-1); -- I)
      {
        CEntry = DesignEditors.ComponentClassList.get_Items(I) as ObjectBase;
        if (CEntry.Group == Group)
          DesignEditors.ComponentClassList.Delete(I);
      }
      if (DesignEditors.PropertyMapperList != null)
        for(I = (DesignEditors.PropertyMapperList.Count - 1); I >= 0; -- I)
        {
          EEntry = DesignEditors.PropertyMapperList.get_Items(I) as PropertyMapperEntry;
          if (EEntry.Group == Group)
            DesignEditors.PropertyMapperList.Delete(I);
        }
      if (DesignEditors.SelectionEditorDefinitionList != null)
        for(I = (DesignEditors.SelectionEditorDefinitionList.Count - 1); I >= 0; -- I)
        {
          SEntry = DesignEditors.SelectionEditorDefinitionList[I];
          if (SEntry.FGroup == Group)
            DesignEditors.SelectionEditorDefinitionList.Delete(I);
        }
      if (DesignEditors.GroupNotifyList != null)
        for(I = (DesignEditors.GroupNotifyList.Count - 1); I >= 0; -- I)
          (DesignEditors.GroupNotifyList.get_Items(I) as TGroupChangeProc)(Group);
      // The range check keeps set_Bits within the bit list's current size.
      if (Group >= 0 && Group < DesignEditors.EditorGroupList.Size)
        DesignEditors.EditorGroupList.set_Bits(Group, false);
    }
    /// <summary>
    /// Keeps one linked chain per component class in a bucket list with 256 buckets. A registration
    /// is ignored when the chain's head already uses the same guidelines class. Otherwise it
    /// becomes the new head, pointing at the previous head, so GuidelinesFor sees the most recent
    /// registration.
    /// </summary>
    internal static void RegisterComponentGuidelines([TAliasType(typeof(ClassReference))] ClassReference AComponentClass, TBaseComponentGuidelines.GuidelinesClass AComponentGuidelinesClass)
    {
      if (DesignEditors.ComponentGuidelinesList == null)
        DesignEditors.ComponentGuidelinesList = new DataBucketList(TBucketListSizes.bl256);
      LinkedObject gp, gp2;
      object tempObject0;
      if (((TCustomBucketList)DesignEditors.ComponentGuidelinesList).Find(AComponentClass, out tempObject0))
        gp2 = tempObject0 as LinkedObject;
      else
        gp2 = null;
      if (gp2 == null || !object.Equals((object)gp2.ComponentGuidelinesClass, (object)AComponentGuidelinesClass))
      {
        gp = new LinkedObject();
        gp.ComponentClass = AComponentClass;
        gp.ComponentGuidelinesClass = AComponentGuidelinesClass;
        gp.Group = Elrevia.Vcl.Units.Classes.CurrentGroup;
        if (gp2 != null)
        {
          gp.Next = gp2;
          DesignEditors.ComponentGuidelinesList[AComponentClass] = gp;
        }
        else
          DesignEditors.ComponentGuidelinesList.Add(AComponentClass, gp);
      }
    }
    /// <summary>
    /// Walks from the component's class towards its ancestors until one has registered guidelines,
    /// then creates and initialises that guidelines class, or TComponentGuidelines if none is
    /// found. The loop tests icc only after moving to the parent, so the walk stops before looking
    /// up MarshalByRefObject itself.
    /// </summary>
    public static IComponentGuidelines GuidelinesFor([In] IDesigner ADesigner, Component AComponent, Component AContainer)
    {
      IComponentGuidelines result;
      ClassReference icc = default(ClassReference);
      LinkedObject CurRegInfo = null;
      TBaseComponentGuidelines.GuidelinesClass LClass = TComponentGuidelines.ComponentGuidelinesHolder.Instance;
      TBaseComponentGuidelines Guidelines = null;
      if (DesignEditors.ComponentGuidelinesList != null)
      {
        icc = Elrevia.Delphi.TObjectHelper.ClassType(AComponent);
        do
        {
          object tempObject0;
          if (((TCustomBucketList)DesignEditors.ComponentGuidelinesList).Find(icc, out tempObject0))
            CurRegInfo = tempObject0 as LinkedObject;
          else
            CurRegInfo = null;
          icc = Elrevia.Delphi.TObjectHelper.ClassParent(icc);
        } while (CurRegInfo == null && !object.Equals((object)icc, (object)Elrevia.Delphi.Units.System.ClassFromTypeHandle(typeof(System.MarshalByRefObject).TypeHandle)));
        if (CurRegInfo != null)
          LClass = CurRegInfo.ComponentGuidelinesClass;
      }
      Guidelines = LClass.Create(ADesigner) as TBaseComponentGuidelines;
      try
      {
        Guidelines.Initialize(AComponent, AContainer);
      }
      catch (System.Exception _ex)
      {
        object E = (_ex is System.Runtime.CompilerServices.RuntimeWrappedException) ? ((System.Runtime.CompilerServices.RuntimeWrappedException)_ex).WrappedException : _ex;
        Elrevia.Delphi.Units.System.CurrentException = E;
        Guidelines.Free();
        throw;
      }
      result = Guidelines as IComponentGuidelines;
      return result;
    }
    /// <summary>
    /// Registered as a finalizer by the static constructor. It detaches every DesignIntf hook that
    /// InstallDesignIntfProcs set, so registrations made after this point no longer reach these
    /// registries.
    /// </summary>
    public static void Finalization()
    {
      DesignIntf.RegisterPropertyEditorProc = null;
      DesignIntf.RegisterPropertyMapperProc = null;
      DesignIntf.RegisterComponentEditorProc = null;
      DesignIntf.RegisterSelectionEditorProc = null;
      DesignIntf.SetPropertyEditorGroupProc = null;
      DesignIntf.RegisterComponentGuidelinesProc = null;
    }
    /// <summary>
    /// Routes DesignIntf's registration hooks to the methods here; Finalization clears the same six
    /// hooks.
    /// </summary>
    public static void InstallDesignIntfProcs()
    {
      DesignIntf.RegisterPropertyEditorProc = new TRegisterPropertyEditorProc(DesignEditors.RegisterPropertyEditor);
      DesignIntf.RegisterPropertyMapperProc = new TRegisterPropertyMapperProc(DesignEditors.RegisterPropertyMapper);
      DesignIntf.RegisterComponentEditorProc = new TRegisterComponentEditorProc(DesignEditors.RegisterComponentEditor);
      DesignIntf.RegisterSelectionEditorProc = new TRegisterSelectionEditorProc(DesignEditors.RegisterSelectionEditor);
      DesignIntf.SetPropertyEditorGroupProc = new TSetPropertyEditorGroupProc(DesignEditors.SetPropertyEditorGroup);
      DesignIntf.RegisterComponentGuidelinesProc = new TRegisterComponentGuidelines(DesignEditors.RegisterComponentGuidelines);
    }
    #endregion Methods
    
    #region ClassTypeDefinitions
    
    /// <summary>
    /// Holds one private field per editor and helper type used here. The static constructor runs
    /// its class constructor before installing the hooks.
    /// </summary>
    private sealed class EditorTypeFields
    {
      #region Fields
      
      private TInstProp TInstProp;
      private TInstProp[] TInstPropList;
      private TInstProp[] PInstPropList;
      private TPropertyEditor TPropertyEditor;
      private TOrdinalProperty TOrdinalProperty;
      private TIntegerProperty TIntegerProperty;
      private TCharProperty TCharProperty;
      private TEnumProperty TEnumProperty;
      private TBoolProperty TBoolProperty;
      private TInt64Property TInt64Property;
      private TFloatProperty TFloatProperty;
      private TStringProperty TStringProperty;
      private TNestedProperty TNestedProperty;
      private TSetElementProperty TSetElementProperty;
      private TSetProperty TSetProperty;
      private TClassProperty TClassProperty;
      private TMethodProperty TMethodProperty;
      private TComponentProperty TComponentProperty;
      private TInterfaceProperty TInterfaceProperty;
      private TComponentNameProperty TComponentNameProperty;
      private TDateProperty TDateProperty;
      private TTimeProperty TTimeProperty;
      private TDateTimeProperty TDateTimeProperty;
      private TVariantProperty TVariantProperty;
      private TComponentEditor TComponentEditor;
      private TDefaultEditor TDefaultEditor;
      private TSelectionEditor TSelectionEditor;
      private TEditActionSelectionEditor TEditActionSelectionEditor;
      private TCustomModule TCustomModule;
      private TGetTopLevelComponentFunc TGetTopLevelComponentFunc;
      private TGroupChangeProc TGroupChangeProc;
      private IDesignGroupChange IDesignGroupChange;
      private TComponentGuidelines TComponentGuidelines;
      #endregion Fields
    }
    #endregion ClassTypeDefinitions
    
    #region Fields
    public static TGetTopLevelComponentFunc GetTopLevelComponentFunc;
    [TResourceKeyString()]
    public const string sClassNotApplicable = "Elrevia.Vcl.Design.DesignEditors:sClassNotApplicable";
    [TResourceKeyString()]
    public const string sNotAvailable = "Elrevia.Vcl.Design.DesignEditors:sNotAvailable";
    [TResourceKeyString()]
    public const string SOutOfRange = "Elrevia.Vcl.Design.DesignEditors:SOutOfRange";
    /// <summary>
    /// Property editor entries, newest first.
    /// </summary>
    internal static TList PropertyClassList = null;
    /// <summary>
    /// Property mapper entries, newest first; created on the first mapper registration.
    /// </summary>
    internal static TList PropertyMapperList = null;
    /// <summary>
    /// Cache for GetPropInfoList keyed by class info and type filter; emptied by ClearCandidates.
    /// </summary>
    internal static Hashtable PropertyCandidates = null;
    /// <summary>
    /// Component editor entries, newest first.
    /// </summary>
    internal static TList ComponentClassList = null;
    /// <summary>
    /// Selection editor filters in registration order.
    /// </summary>
    internal static SelectionEditorEntryList SelectionEditorDefinitionList = null;
    /// <summary>
    /// Maps a component class to the head of its chain of guidelines registrations.
    /// </summary>
    internal static DataBucketList ComponentGuidelinesList = null;
    /// <summary>
    /// Callbacks run with a group number whenever FreeEditorGroup releases that group.
    /// </summary>
    internal static TList GroupNotifyList = null;
    /// <summary>
    /// One bit per editor group; a set bit marks a group number as in use.
    /// </summary>
    internal static TBits EditorGroupList = null;
    internal static string[] VarTypeNames;
    [TResourceKeyString()]
    public const string sEditSubmenu = "Elrevia.Vcl.Design.DesignEditors:sEditSubmenu";
    [TResourceKeyString()]
    public const string sControlSubmenu = "Elrevia.Vcl.Design.DesignEditors:sControlSubmenu";
    #endregion Fields
  }
}
