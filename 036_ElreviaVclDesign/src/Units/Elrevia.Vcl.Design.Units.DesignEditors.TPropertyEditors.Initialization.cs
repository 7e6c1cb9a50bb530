/*
 * Keeps the editor registries and picks the most specific editor for a property, component,
 * selection or guidelines request. The Register* methods are installed as DesignIntf hooks. Each
 * one tags its entry with Classes.CurrentGroup, which lets FreeEditorGroup later remove a whole
 * group and then tell the listeners. FindPropertyEditorClass and GetPropertyCandidates feed
 * GetComponentProperties. That method narrows the candidates to those that every selected
 * component shares and that can be edited, builds one editor per property, and passes the editors
 * to a callback, optionally after selection-editor filters have run.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design.Units
{
    public sealed partial class DesignEditors
    {
        /// <summary>
        /// Returns false for every pair of type data. The interface-kind clauses that call it
        /// therefore never match an entry, or rank one above another, on their own.
        /// </summary>
        internal static bool RecordTypeMatches(TTypeData typeData, TTypeData ancestorData)
        {
            bool bg = false;
            return bg;
        }

        /// <summary>
        /// Inserts the new entry at index 0, so later registrations are scanned first and win ties
        /// in FindPropertyEditorClass.
        /// </summary>
        internal static void RegisterPropertyEditor(Type propertyType, [TAliasType(typeof(ClassReference))] ClassReference componentClass, [In] string propertyName, TBasePropertyEditor.BasePropertyEditorFactory editorClass)
        {
            if (PropertyEditorEntries == null)
                PropertyEditorEntries = new TList();

            ComponentCache i = new ComponentCache();

            i.Group         = Classes.CurrentGroup;
            i.PropertyType  = propertyType;
            i.ComponentClass = componentClass;
            // An empty name means the entry applies to any property name of the type.
            i.PropertyName  = "";
            i.ClassGroup    = null;

            // The property name is kept only when a component class is given. A name registered
            // with a null class is discarded and the entry applies to every property of the type.
            if (componentClass != null)
                i.PropertyName = propertyName;

            i.EditorClass = editorClass;
            PropertyEditorEntries.Insert(0, i);
        }

        /// <summary>
        /// Sets the class group on the first entry found with this factory. Because entries are
        /// inserted at the front, that is the most recent registration of the factory. The list
        /// must already exist: the method reads its Count with no null check.
        /// </summary>
        internal static void AssignEditorClassGroup(TBasePropertyEditor.BasePropertyEditorFactory editorClass, [TAliasType(typeof(ClassReference))] ClassReference componentClass)
        {
            int i, _1;
            ComponentCache g;

            _1 = PropertyEditorEntries.Count - 1;
            for (i = 0; i <= _1; i++)
            {
                g = PropertyEditorEntries.get_Items(i) as ComponentCache;
                if (object.Equals(g.EditorClass, editorClass))
                {
                    g.ClassGroup = Classes.ClassGroupOf(componentClass);
                    break;
                }
            }
        }

        /// <summary>
        /// Checks the mappers first and returns the first non-null result, newest mapper first.
        /// Otherwise it scans every property entry. An entry passes when its type matches the
        /// property's type, its component class is an ancestor of the instance's class, its class
        /// group equals the instance's, and its property name is empty or equal to the property's
        /// name. Among the entries that pass, the most specific becomes best. With no match, the
        /// per-kind default is used. PropertyEditorEntries must exist, because its Count is read
        /// without a null check.
        /// </summary>
        internal static TBasePropertyEditor.BasePropertyEditorFactory FindPropertyEditorClass(System.Reflection.MemberInfo propInfo, MarshalByRefObject instance)
        {
            ComponentCache entry;
            Type propType;
            TTypeKind entryKind;
            int index;
            TBasePropertyEditor.BasePropertyEditorFactory editorClass;
            TTypeKind propKind;
            ComponentCache best;

            if (PropertyMappers != null)
            {
                int _2, _3;
                _3 = PropertyMappers.Count - 1;
                _2 = 0;
                for (index = _2; index <= _3; index++)
                {
                    DesignHost mapperEntry = PropertyMappers.get_Items(index) as DesignHost;
                    editorClass = mapperEntry.Mapper(instance, propInfo);
                    if (editorClass != null)
                        return editorClass;
                }
            }

            propType = TPropInfoHelper.PropType(propInfo);
            propKind = TTypeInfoHelper.Kind(propType);
            index = 0;
            best = null;
            for (; index < PropertyEditorEntries.Count; index++)
            {
                entry = PropertyEditorEntries.get_Items(index) as ComponentCache;
                entryKind = TTypeInfoHelper.Kind(entry.PropertyType);
                // A type matches if it is the same Type object, has the same kind and the same
                // case-sensitive type name, or is a class type that the property's class inherits
                // from.
                if (object.Equals(entry.PropertyType, propType) || entryKind == propKind && Elrevia.Delphi.Units.System.CompareStr(entry.PropertyType.Name, propType.Name) == 0 || propKind == TTypeKind.tkClass && entryKind == TTypeKind.tkClass && TObjectHelper.InheritsFrom(TypInfo.GetTypeData(propType).ClassType(), TypInfo.GetTypeData(entry.PropertyType).ClassType()) || (propKind == TTypeKind.tkInterface && entryKind == TTypeKind.tkInterface && RecordTypeMatches(TypInfo.GetTypeData(propType), TypInfo.GetTypeData(entry.PropertyType))))
                {
                    if (entry.ComponentClass == null || TObjectHelper.InheritsFrom(Elrevia.Delphi.Units.System.ClassOfObject(instance), entry.ComponentClass))
                    {
                        if (entry.ClassGroup == null || object.Equals(entry.ClassGroup, Classes.ClassGroupOf(instance)))
                        {
                            // Property names are compared with CompareText.
                            if (Elrevia.Delphi.Units.System.CompareStr(entry.PropertyName, "") == 0 || SysUtils.CompareText(propInfo.Name, entry.PropertyName) == 0)
                            {
                                // An entry replaces best only if it is strictly more specific in
                                // one respect. That means it adds a component class, adds a
                                // property name, has the exact property type where best does not,
                                // has a class type descending from best's type, or has a component
                                // class descending from best's. Example: first a generic String
                                // editor is registered, then one for class C's "Caption". The
                                // Caption entry is scanned first and becomes best, and the generic
                                // entry fails every clause. Equal entries never replace best, so
                                // the newer one wins.
                                if (best == null || (best.ComponentClass == null && entry.ComponentClass != null || Elrevia.Delphi.Units.System.CompareStr(best.PropertyName, "") == 0 && Elrevia.Delphi.Units.System.CompareStr(entry.PropertyName, "") != 0 || !object.Equals(best.PropertyType, propType) && object.Equals(entry.PropertyType, propType) || !object.Equals(entry.PropertyType, best.PropertyType) && (entryKind == TTypeKind.tkClass && TTypeInfoHelper.Kind(best.PropertyType) == TTypeKind.tkClass && TObjectHelper.InheritsFrom(TypInfo.GetTypeData(entry.PropertyType).ClassType(), TypInfo.GetTypeData(best.PropertyType).ClassType()) || entryKind == TTypeKind.tkInterface && TTypeInfoHelper.Kind(best.PropertyType) == TTypeKind.tkInterface && RecordTypeMatches(TypInfo.GetTypeData(entry.PropertyType), TypInfo.GetTypeData(best.PropertyType))) || entry.ComponentClass != null && best.ComponentClass != null && !object.Equals(entry.ComponentClass, best.ComponentClass) && TObjectHelper.InheritsFrom(entry.ComponentClass, best.ComponentClass)))
                                {
                                    best = entry;
                                }
                            }
                        }
                    }
                }
            }
            // Falls back to the fixed table by the property's kind. The result is null for kinds
            // whose slot is null.
            editorClass = best == null ? TypeKindEditorClasses[(int) propKind] : best.EditorClass;
            return editorClass;
        }

        /// <summary>
        /// Empties the candidate cache so the next GetPropertyCandidates call rebuilds its list.
        /// </summary>
        public static void ClearCandidates()
        {
            if (CandidateCache != null)
                CandidateCache.Clear();
        }

        /// <summary>
        /// The cache key is the instance's class info together with the kind filter. On a miss, a
        /// list is built and cached, and its editor classes are set up only if initEditors is true.
        /// A list first cached with initEditors false stays that way, even when a later call asks
        /// for true.
        /// </summary>
        internal static PropInfoList GetPropertyCandidates(MarshalByRefObject instance, TTypeKinds filter, [DefaultParameterValue(false)] bool initEditors)
        {
            PropInfoList candidates;
            TypeKindFilter key = new TypeKindFilter(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOfObject(instance)), filter);

            if (CandidateCache != null) {
                candidates = CandidateCache[key] as PropInfoList;
            } else {
                candidates = null;
            }

            if (candidates == null)
            {
                candidates = new PropInfoList(instance, filter);

                if (CandidateCache == null)
                    CandidateCache = new ObjectHashtable();

                if (initEditors)
                    candidates.InitEdClasses(instance);

                CandidateCache.Add(key, candidates);
            }
            // Returns a copy each time, so callers can Delete from it or Intersect it without
            // changing the cached list.
            return new PropInfoList(candidates);
        }

        //
        // GetComponentProperties
        // Passes to Proc an editor for each property shared by all selected components
        //
        public static void GetComponentProperties([In] IDesignerSelections Components, TTypeKinds Filter, [In] IDesigner Designer, TGetPropProc Proc, [DefaultParameterValue(null)] TPropertyEditorFilterFunc EditorFilterFunc)
        {
            int _1;
            TObjectList list;
            int iCompIndex;
            int iComp, comp_count, k;
            ClassReference ce;
            PropInfoList PropList;
            TBasePropertyEditor Editor;
            IProperty itmp;
            TBasePropertyEditor.BasePropertyEditorFactory propeditorclass;
            System.Reflection.MemberInfo pi;
            bool write;
            MarshalByRefObject f;
            IDesignerSelections ss;
            ISelectionEditorList seledlist;
            ISelectionPropertyFilter SelPropFilter;
            IInterfaceList SelPropFilters = null, SelPropFilteredProperties = null;

            // An empty or null selection returns at once and calls Proc for nothing.
            if (Components == null || Components.Count == 0)
                return;

            // The selection editors are found from the designer's current selection, which is not
            // necessarily the Components argument. Only those that support
            // ISelectionPropertyFilter are kept.
            if (Designer != null)
            {
                ss = new TDesignerSelections();
                Designer.GetSelections(ss);
                seledlist = GetSelectionEditors(Designer, ss);
                if (seledlist != null && seledlist.Count > 0)
                {
                    SelPropFilters = new TInterfaceList();

                    _1 = seledlist.Count - 1;
                    for (iCompIndex = 0; iCompIndex <= _1; iCompIndex++)
                    {
                        ISelectionEditor se = seledlist[iCompIndex];
                        object oTmp;
                        bool good = SysUtils.Supports(se, typeof(ISelectionPropertyFilter).TypeHandle, out oTmp);
                        SelPropFilter = oTmp as ISelectionPropertyFilter;
                        if (good)
                        {
                            SelPropFilters.Add(SelPropFilter);
                        }
                    }
                }
                // SelPropFilteredProperties exists only when at least one filter was found. Its
                // presence switches output from calling Proc at once to collecting, filtering and
                // then calling Proc.
                if (SelPropFilters != null && SelPropFilters.GetCount() > 0)
                {
                    SelPropFilteredProperties = new TInterfaceList();
                }
            }
            // The first component is the reference. Its class, its instance and its candidate list
            // are used to decide which properties survive and which editor class each one gets.
            comp_count = Components.Count;
            f = Components[0];
            ce = TObjectHelper.ClassType(Components[0]);
            PropList = GetPropertyCandidates(Components[0], Filter, true);
            try
            {
                // Start with removing all non-editable properties
                for (int i_index = PropList.Count - 1; i_index >= 0; --i_index)
                {
                    pi = PropList[i_index];
                    propeditorclass = PropList.GetEditorClass(i_index, f);
                    if (propeditorclass == null)
                    {
                        PropList.Delete(i_index);
                        continue;
                    }
                    // This editor covers only the first component. It is created so that
                    // readability, attributes and ValueAvailable can be checked before the full
                    // editor is built.
                    Editor = propeditorclass.CreateInstance(Designer, 1) as TBasePropertyEditor;
                    itmp = (IProperty) (object) Editor;
                    (Editor as TPropertyEditor).SetPropEntry(0, Components[0], pi);
                    (Editor as TPropertyEditor).Initialize();
                    // A property is dropped if it cannot be read. It is also dropped if it is a
                    // non-class property that cannot be written, unless read-only properties are
                    // shown. The remaining reasons are: more than one component is selected and
                    // the editor lacks paMultiSelect, the editor reports no available value, or
                    // EditorFilterFunc rejects it.
                    if (!TypInfo.CanRead(pi) || (!DesignIntf.GShowReadOnlyProps && TTypeInfoHelper.Kind(TPropInfoHelper.PropType(pi)) != TTypeKind.tkClass && !TypInfo.CanWrite(pi)) || (comp_count > 1 && (itmp.GetAttributes() & TPropertyAttributes.paMultiSelect) == 0) || (!itmp.ValueAvailable() || (EditorFilterFunc != null && !EditorFilterFunc(itmp))))
                    {
                        PropList.Delete(i_index);
                        continue;
                    }
                }

                // One candidate list per component, in selection order. Entry i of this list
                // belongs to Components[i].
                list = new TObjectList();
                try
                {
                    ((TList) list).Capacity = comp_count;
                    int loopStart = 0;
                    int loopEnd_ = comp_count - 1;
                    for (iCompIndex = loopStart; iCompIndex <= loopEnd_; iCompIndex++)
                    {
                        ((TList) list).Add(GetPropertyCandidates(Components[iCompIndex], Filter, false));
                    }
                    int loopStart_ = 0;
                    int loopEnd_1 = comp_count - 1;
                    // Narrows PropList to the properties every component has.
                    for (iCompIndex = loopStart_; iCompIndex <= loopEnd_1; iCompIndex++)
                    {
                        PropList.Intersect(((TList) list).get_Items(iCompIndex) as PropInfoList);
                    }
                    int loopStart_1 = 0;
                    int loopEnd_2 = comp_count - 1;
                    // Narrows each component's list back to PropList. The loops below read
                    // list[iComp][iCompIndex] alongside PropList[iCompIndex], so they assume the
                    // intersected lists line up index by index.
                    for (iCompIndex = loopStart_1; iCompIndex <= loopEnd_2; iCompIndex++)
                    {
                        (((TList) list).get_Items(iCompIndex) as PropInfoList).Intersect(PropList);
                    }
                    int loopStart_2 = 0;
                    int loopEnd_3 = PropList.Count - 1;

                    // Builds one editor per shared property, covering all comp_count components.
                    for (iCompIndex = loopStart_2; iCompIndex <= loopEnd_3; iCompIndex++)
                    {
                        propeditorclass = PropList.GetEditorClass(iCompIndex, f);
                        if (propeditorclass == null)
                            continue;
                        Editor = propeditorclass.CreateInstance(Designer, comp_count) as TBasePropertyEditor;
                        itmp = (IProperty) (object) Editor;
                        write = true;
                        int loopStart_3 = 0;
                        int loopEnd = comp_count - 1;

                        for (iComp = loopStart_3; iComp <= loopEnd; iComp++)
                        {
                            // A component whose class differs from the first component's must
                            // resolve to the same editor class for this property. Otherwise the
                            // property is skipped for the whole selection. Components of the first
                            // component's class skip this lookup.
                            if (!object.Equals(TObjectHelper.ClassType(Components[iComp]), ce) && !object.Equals(propeditorclass, FindPropertyEditorClass((((TList) list).get_Items(iComp) as PropInfoList)[iCompIndex], Components[iComp])))
                            {
                                write = false;
                                break;
                            }
                            (Editor as TPropertyEditor).SetPropEntry(iComp, Components[iComp], (((TList) list).get_Items(iComp) as PropInfoList)[iCompIndex]);
                        }
                        // Only editors that received an entry for every component are initialized
                        // and passed on.
                        if (write)
                        {
                            (Editor as TPropertyEditor).Initialize();
                            if (itmp.ValueAvailable())
                            {
                                // Editors are handed to Proc at once when no selection filter is
                                // active, and are otherwise collected so the filters can see them
                                // all.
                                if (SelPropFilteredProperties == null)
                                {
                                    Proc(itmp);
                                }
                                else
                                {
                                    SelPropFilteredProperties.Add(itmp);
                                }
                            }
                        }
                    }

                    // Each filter in turn receives the whole collected list.
                    if (SelPropFilteredProperties != null)
                    {
                        int loopStart_4 = 0;
                        int loopEnd_4 = SelPropFilters.GetCount() - 1;

                        for (k = loopStart_4; k <= loopEnd_4; k++)
                        {
                            ((ISelectionPropertyFilter) (object) SelPropFilters.Get(k)).FilterProperties(Components, SelPropFilteredProperties);
                        }
                        int loopStart_5 = 0;
                        // The count is read after all filters have run, so Proc sees whatever the
                        // filters left in the list.
                        int loopEnd_5 = SelPropFilteredProperties.GetCount() - 1;

                        for (k = loopStart_5; k <= loopEnd_5; k++)
                        {
                            Proc((IProperty) (object) SelPropFilteredProperties.Get(k));
                        }
                    }
                }
                finally
                {
                    ((TList) list).Free();
                }
            }
            finally
            {
                PropList.Free();
            }
        }

        /// <summary>
        /// Newer mappers are inserted first and are asked first by FindPropertyEditorClass.
        /// </summary>
        internal static void RegisterPropertyMapper(TPropertyMapperFunc mapper)
        {
            if (PropertyMappers == null)
                PropertyMappers = new TList();
            DesignHost f = new DesignHost();

            f.Group  = Classes.CurrentGroup;
            f.Mapper = mapper;
            PropertyMappers.Insert(0, f);
        }

        /// <summary>
        /// Newer entries go first, so when two entries name the same class, GetComponentEditor
        /// keeps the newer one.
        /// </summary>
        internal static void RegisterComponentEditor([TAliasType(typeof(ClassReference))] ClassReference componentClass, TBaseComponentEditor.BaseComponentEditorFactory editorClass)
        {
            if (ComponentEditorEntries == null)
                ComponentEditorEntries = new TList();
            DefaultDesignHelper g = new DefaultDesignHelper();

            g.Group           = Classes.CurrentGroup;
            g.ComponentClass  = componentClass;
            g.EditorClass     = editorClass;
            ComponentEditorEntries.Insert(0, g);
        }

        /// <summary>
        /// Starts from MarshalByRefObject and the default editor factory. It picks the entry with
        /// the deepest class that the component is an instance of. Example: entries for A and for
        /// B, which derives from A, and a component of class B. A replaces the start, then B
        /// replaces A, whatever the order of the entries. If nothing matches, a TDefaultEditor is
        /// created.
        /// </summary>
        public static IComponentEditor GetComponentEditor(System.ComponentModel.Component Component, [In] IDesigner Designer)
        {
            DefaultDesignHelper entry;
            ClassReference bestClass = Elrevia.Delphi.Units.System.GetClassReference(typeof(MarshalByRefObject).TypeHandle);
            int i, _1, _2;
            IComponentEditor Result;
            TBaseComponentEditor.BaseComponentEditorFactory cu = TDefaultEditor.DefaultEditorFactory.Instance;

            if (ComponentEditorEntries != null)
            {
                _1 = ComponentEditorEntries.Count - 1;
                _2 = 0;
                for (i = _2; i <= _1; i++)
                {
                    entry = ComponentEditorEntries.get_Items(i) as DefaultDesignHelper;
                    // An entry with the same class as the current best is not taken, so the first
                    // entry scanned for a class, which is the newest, is kept.
                    if (entry.ComponentClass.InstanceType().IsInstanceOfType(Component) && !object.Equals(entry.ComponentClass, bestClass) && TObjectHelper.InheritsFrom(entry.ComponentClass, bestClass))
                    {
                        cu = entry.EditorClass;
                        bestClass = entry.ComponentClass;
                    }
                }
            }
            Result = cu.CreateInstance(Component, Designer) as TBaseComponentEditor as IComponentEditor;
            return Result;
        }

        /// <summary>
        /// Appends the entry, unlike the other registries, so GetSelectionEditors creates editors
        /// in registration order.
        /// </summary>
        internal static void RegisterSelectionEditor([TAliasType(typeof(ClassReference))] ClassReference componentClass, TBaseSelectionEditor.BaseSelectionEditorFactory editorClass)
        {
            if (SelectionEditorEntries == null)
                SelectionEditorEntries = new OwnedObjectList();
            SelectionEditorEntries.Add(new ClassEditorRegistration(componentClass, editorClass));
        }

        /// <summary>
        /// Finds the nearest common ancestor class of all selected objects, then creates one editor
        /// for each registration whose Matches accepts that class. Example: with selections of
        /// classes B and C that both derive from A, common starts at B, C does not inherit from B
        /// so common moves up to A, and the climb stops there.
        /// </summary>
        public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer, [In] IDesignerSelections Selections)
        {
            ClassReference common, current;
            int j, _1, i;
            ISelectionEditorList Result;
            SelectionEditorList2 list = new SelectionEditorList2();
            Result = list;
            // With no selection, or with no selection editor registered, the returned list is
            // empty.
            if (Selections.Count > 0)
            {
                common = TObjectHelper.ClassType(Selections[0]);
                int _2, _3;
                _3 = Selections.Count - 1;
                _2 = 1;
                for (j = _2; j <= _3; j++)
                {
                    current = TObjectHelper.ClassType(Selections[j]);
                    // Climbs from common toward object until current inherits from it. object
                    // itself is the last class reachable.
                    while (!object.Equals(common, Elrevia.Delphi.Units.System.GetClassReference(typeof(object).TypeHandle)))
                    {
                        if (!TObjectHelper.InheritsFrom(current, common))
                        {
                            common = TObjectHelper.ClassParent(common);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // With no registrations the range is empty, so the loop does not run.
                _1 = SelectionEditorEntries == null ? -1 : SelectionEditorEntries.Count - 1;
                _2 = 0;
                for (i = _2; i <= _1; i++)
                {
                    if (SelectionEditorEntries[i].Matches(common))
                    {
                        list.Add((ISelectionEditor) (object) (SelectionEditorEntries[i].Editor.CreateInstance(Designer) as TBaseSelectionEditor));
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Uses the designer's current selection.
        /// </summary>
        public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer)
        {
            ISelectionEditorList Result;
            IDesignerSelections Selections = new TDesignerSelections();
            Designer.GetSelections(Selections);
            Result = GetSelectionEditors(Designer, Selections);
            return Result;
        }

        /// <summary>
        /// Builds a selection that holds only the given component.
        /// </summary>
        public static ISelectionEditorList GetSelectionEditors([In] IDesigner Designer, System.ComponentModel.Component Component)
        {
            ISelectionEditorList Result;
            IDesignerSelections Selections = new TDesignerSelections();
            Selections.Add(Component);
            Result = GetSelectionEditors(Designer, Selections);
            return Result;
        }

        /// <summary>
        /// Walks from ClassType up through its parents and compares each class by name. It returns
        /// true at the first class with that name, and false for a null class or once the chain
        /// ends.
        /// </summary>
        public static bool ClassInheritsFrom([TAliasType(typeof(ClassReference))] ClassReference ClassType, [In] string ClassName)
        {
            while (ClassType != null)
            {
                if (TObjectHelper.ClassNameIs(ClassType, ClassName))
                    return true;
                ClassType = TObjectHelper.ClassParent(ClassType);
            }
            return false;
        }

        public static bool AncestorNameMatches([TAliasType(typeof(ClassReference))] ClassReference ClassType, [TAliasType(typeof(ClassReference))] ClassReference AncestorClass)
        {
            // Returns false only when some class in ClassType's chain has AncestorClass's name but
            // ClassType does not actually inherit from AncestorClass. A chain with no class of
            // that name returns true.
            return TObjectHelper.InheritsFrom(ClassType, AncestorClass) || !ClassInheritsFrom(ClassType, TObjectHelper.ClassName(AncestorClass));
        }

        /// <summary>
        /// Takes the index OpenBit returns, marks it as used, and makes it the current group.
        /// Registrations after this call are tagged with that group until it changes.
        /// </summary>
        public static int NewEditorGroup()
        {
            if (EditorGroupBits == null)
                EditorGroupBits = new TBits();
            Classes.CurrentGroup = EditorGroupBits.OpenBit();
            EditorGroupBits.set_Bits(Classes.CurrentGroup, true);
            return Classes.CurrentGroup;
        }

        public static void NotifyGroupChange(TGroupChangeProc AProc)
        {
            // Removes the procedure first, so registering the same one twice leaves a single
            // entry.
            UnnotifyGroupChange(AProc);
            if (GroupChangeNotifiers == null)
                GroupChangeNotifiers = new TList();
            GroupChangeNotifiers.Add(AProc);
        }

        public static void UnnotifyGroupChange(TGroupChangeProc AProc)
        {
            if (GroupChangeNotifiers != null)
                GroupChangeNotifiers.Remove(AProc);
        }

        /// <summary>
        /// Removes every property editor, component editor, mapper and selection editor entry
        /// tagged with Group. Each list is walked backward so deleting does not skip entries. The
        /// method then calls every group-change listener, from the last added to the first, and
        /// clears the group's bit so the number can be handed out again.
        /// </summary>
        public static void FreeEditorGroup(int Group)
        {
            int I;
            // The property and component editor lists may still be null. They are created only
            // on the first registration.
            for (I = PropertyEditorEntries == null ? -1 : PropertyEditorEntries.Count - 1; I > -1; I--)
            {
                ComponentCache propertyEntry = PropertyEditorEntries.get_Items(I) as ComponentCache;
                if (propertyEntry.Group == Group)
                    PropertyEditorEntries.Delete(I);
            }
            for (I = ComponentEditorEntries == null ? -1 : ComponentEditorEntries.Count - 1; I > -1; I--)
            {
                DefaultDesignHelper componentEntry = ComponentEditorEntries.get_Items(I) as DefaultDesignHelper;
                if (componentEntry.Group == Group)
                    ComponentEditorEntries.Delete(I);
            }
            if (PropertyMappers != null)
            {
                for (I = PropertyMappers.Count - 1; I >= 0; I--)
                {
                    DesignHost mapperEntry = PropertyMappers.get_Items(I) as DesignHost;
                    if (mapperEntry.Group == Group)
                        PropertyMappers.Delete(I);
                }
            }
            if (SelectionEditorEntries != null)
            {
                for (I = SelectionEditorEntries.Count - 1; I >= 0; I--)
                {
                    ClassEditorRegistration selectionEntry = SelectionEditorEntries[I];
                    if (selectionEntry.Group == Group)
                        SelectionEditorEntries.Delete(I);
                }
            }
            if (GroupChangeNotifiers != null)
            {
                for (I = GroupChangeNotifiers.Count - 1; I >= 0; I--)
                {
                    (GroupChangeNotifiers.get_Items(I) as TGroupChangeProc)(Group);
                }
            }
            // The bound check keeps set_Bits within the bit array's range.
            if (Group >= 0 && Group < EditorGroupBits.Size)
                EditorGroupBits.set_Bits(Group, false);
        }

        /// <summary>
        /// Keeps, per component class, a chain of guidelines entries whose head is the newest. A
        /// new entry is pushed onto the chain only when the head's factory differs. Registering the
        /// same factory as the current head again does nothing.
        /// </summary>
        internal static void RegisterComponentGuidelines([TAliasType(typeof(ClassReference))] ClassReference componentClass, TBaseComponentGuidelines.BaseComponentGuidelinesFactory guidelinesClass)
        {
            if (GuidelinesByClass == null)
                GuidelinesByClass = new EntryBucketList(TBucketListSizes.bl256);
            BucketEntry Result, itmp;
            object tmpFind;
            bool Found = ((TCustomBucketList) GuidelinesByClass).Find(componentClass, out tmpFind);
            if (Found)
            {
                itmp = tmpFind as BucketEntry;
            }
            else
            {
                itmp = null;
            }
            if (itmp == null || !object.Equals(itmp.ComponentGuidelinesClass, guidelinesClass))
            {
                Result = new BucketEntry();
                Result.ComponentClass = componentClass;
                Result.ComponentGuidelinesClass = guidelinesClass;
                Result.Group = Classes.CurrentGroup;
                if (itmp != null)
                {
                    Result.Next = itmp;
                    // Replaces the bucket's value with the new head. The old head stays reachable
                    // through Next.
                    GuidelinesByClass[componentClass] = Result;
                }
                else
                {
                    GuidelinesByClass.Add(componentClass, Result);
                }
            }
        }

        /// <summary>
        /// Looks up the component's class, then each parent, until an entry is found. The walk
        /// stops once the parent reached is MarshalByRefObject, so that class itself is never
        /// looked up. The head entry's factory is used, or TComponentGuidelines when nothing is
        /// found.
        /// </summary>
        public static IComponentGuidelines GuidelinesFor([In] IDesigner ADesigner, System.ComponentModel.Component AComponent, System.ComponentModel.Component AContainer)
        {
            ClassReference classType;
            BucketEntry Found;
            TBaseComponentGuidelines ac;
            TBaseComponentGuidelines.BaseComponentGuidelinesFactory cq = TComponentGuidelines.ComponentGuidelinesFactory.Instance;
            IComponentGuidelines Result;
            if (GuidelinesByClass != null)
            {
                classType = TObjectHelper.ClassType(AComponent);
                do
                {
                    object itmp;
                    bool Found_ = ((TCustomBucketList) GuidelinesByClass).Find(classType, out itmp);
                    if (Found_)
                    {
                        Found = itmp as BucketEntry;
                    }
                    else
                    {
                        Found = null;
                    }
                    classType = TObjectHelper.ClassParent(classType);
                } while (Found == null && !object.Equals(classType, Elrevia.Delphi.Units.System.GetClassReference(typeof(MarshalByRefObject).TypeHandle)));
                if (Found != null)
                {
                    cq = Found.ComponentGuidelinesClass;
                }
            }
            ac = cq.CreateInstance(ADesigner) as TBaseComponentGuidelines;
            try
            {
                // If Initialize throws, the object is freed and the exception is rethrown, so the
                // caller never gets a half-initialized guidelines object.
                ac.Initialize(AComponent, AContainer);
            }
            catch
            {
                ac.Free();
                throw;
            }
            Result = (IComponentGuidelines) (object) ac;
            return Result;
        }

        /// <summary>
        /// Clears every DesignIntf registration hook that RegisterEditorHooks installs.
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
        /// Points the DesignIntf registration hooks at this class's registries. Registration calls
        /// made through DesignIntf then add entries here, tagged with the current group.
        /// </summary>
        public static void RegisterEditorHooks()
        {
            DesignIntf.RegisterPropertyEditorProc = new TRegisterPropertyEditorProc(RegisterPropertyEditor);
            DesignIntf.RegisterPropertyMapperProc = new TRegisterPropertyMapperProc(RegisterPropertyMapper);
            DesignIntf.RegisterComponentEditorProc = new TRegisterComponentEditorProc(RegisterComponentEditor);
            DesignIntf.RegisterSelectionEditorProc = new TRegisterSelectionEditorProc(RegisterSelectionEditor);
            DesignIntf.SetPropertyEditorGroupProc = new TSetPropertyEditorGroupProc(AssignEditorClassGroup);
            DesignIntf.RegisterComponentGuidelinesProc = new TRegisterComponentGuidelines(RegisterComponentGuidelines);
        }
    }
}
