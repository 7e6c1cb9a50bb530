/*
 * Keeps the design-time state of an editor host: an ordered list of open design roots, which root
 * is active, the edit handler of the focused design window, and the current selection. Most
 * requests, such as clipboard, edit and property queries, go to the active root or edit handler
 * and do nothing or return a default when there is none. SetSelection is where the active root,
 * edit handler and selection change and where design notifications and the environment hear about
 * it. UpdateSelections and RootActivated go through it, and RootActivated first moves a root to
 * the front of the list. Two small helpers come with it: a stream adapter that carries an integer
 * modification time, and a tools object that asks the environment whether a component class is
 * picked.
 */
namespace Elrevia.Vcl.Design
{

using System;
using Elrevia.Vcl;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl.Design;
using System.Xml.Serialization;

[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
public abstract partial class TComponentDesigner : IRootListUpdate, IInteropDesignerHolder
{
    /// <summary>
    /// Ordered list of open roots; RootActivated moves a root to index 0 and RemoveDependenciesOn
    /// rewrites the order, and UpdateSelections picks the first non-dormant entry, so list order
    /// decides which root becomes active.
    /// </summary>
    internal IInterfaceList rootCollection = new TInterfaceList();
    /// <summary>
    /// Active root; assigned only by SetSelection and cleared when that root is removed, goes
    /// dormant, or RootActivated receives null.
    /// </summary>
    internal IInternalRoot currentRoot;
    /// <summary>
    /// Set by SetSelection from the design window when that window supports IEditHandler, otherwise
    /// null; EditAction and GetEditState fall back to false or a default state when it is null.
    /// </summary>
    internal IEditHandler editHandlerRef;
    /// <summary>
    /// Environment is dereferenced with no null check in RootModified, OpenRootClass, SetSelection,
    /// RootActivated and FindCustomModuleClass, so it must be assigned before those run.
    /// </summary>
    internal IDesignEnvironment designEnv;
    /// <summary>
    /// The selection object last handed to SetSelection, held by reference; notifications receive a
    /// separate TDesignerSelections built from it.
    /// </summary>
    internal IDesignerSelections selectionSet;
    /// <summary>
    /// Last value given to SetControlsLocked; roots added afterwards through RootListAdd are not
    /// told about it here.
    /// </summary>
    internal bool controlsLocked;
    /// <summary>
    /// Re-entry guard for UpdateSelections, true only while one call is running.
    /// </summary>
    internal bool selectionUpdating;
    /// <summary>
    /// Opaque object stored and returned through IInteropDesignerHolder; this class never reads it
    /// otherwise.
    /// </summary>
    internal object interopDesignerRef;

    /// <summary>
    /// Forces the ComponentDesigner class constructor to run first, so its static notification
    /// list, designer registry, component groups and ownership table exist before any member here
    /// touches them.
    /// </summary>
    static TComponentDesigner()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
    }

    protected internal IEditHandler ActiveEditHandler { get {
			IEditHandler result_actl = this.editHandlerRef;
			return result_actl;
		}
		     }
    protected internal IInternalRoot ActiveRoot { get {
			IInternalRoot result_actl = this.currentRoot;
			return result_actl;
		}
		     }
    protected internal IDesignEnvironment Environment { get {
			IDesignEnvironment result_actl = this.designEnv;
			return result_actl;
		}
		     set {
			this.designEnv = value;
		}
		     }
    protected internal IInterfaceList RootList { get {
			IInterfaceList result_actl = this.rootCollection;
			return result_actl;
		}
		     }
    protected internal IDesignerSelections Selections { get {
			IDesignerSelections result_actl = this.selectionSet;
			return result_actl;
		}
		     }

    /// <summary>
    /// Appends at the end of the list and does not make the root active; that happens only through
    /// RootActivated, UpdateSelections or SetSelection.
    /// </summary>
    protected internal void RootListAdd([In]IRoot ARoot)
    {
        this.RootList.Add(ARoot);
    }

    void IRootListUpdate.RootListAdd(IRoot ARoot)
    {
        this.RootListAdd(ARoot);
    }

    /// <summary>
    /// Removes the root and clears the active root if it matches by Equals, then tells the shared
    /// designer registry when one exists; selection and edit handler are not recomputed here.
    /// </summary>
    protected internal void RootListRemove([In]IRoot ARoot)
    {
        this.RootList.Remove(ARoot);
        if (this.currentRoot != null && this.currentRoot.Equals(ARoot))
        {
            this.currentRoot = null;
        }
        if (ComponentDesigner.InternalDesigners != null)
        {
            ComponentDesigner.InternalDesigners.RemoveRoot(ARoot);
        }
    }

    void IRootListUpdate.RootListRemove(IRoot ARoot)
    {
        this.RootListRemove(ARoot);
    }

    /// <summary>
    /// The root stays in the list; after clearing it as active, UpdateSelections scans the list in
    /// order and activates the first root that reports itself non-dormant, or none.
    /// </summary>
    protected internal void RootGoingDormant([In]IRoot ARoot)
    {
        if (this.currentRoot != null && this.currentRoot.Equals(ARoot))
        {
            this.currentRoot = null;
        }
        this.UpdateSelections();
    }

    void IRootListUpdate.RootGoingDormant(IRoot ARoot)
    {
        this.RootGoingDormant(ARoot);
    }

    /// <summary>
    /// The active-root-modified event and the environment are told only when the modified root is
    /// the active one, compared by reference. Design notifications are told in every case.
    /// </summary>
    protected internal void RootModified([In]IRoot ARoot)
    {
        // Reference comparison, not Equals as in RootListRemove and RootGoingDormant.
        if ((object) this.currentRoot == (object) ARoot)
        {
            if (ComponentDesigner.EvActiveRootModifiedEvent != null)
            {
                ComponentDesigner.EvActiveRootModifiedEvent.Send(this);
            }
            this.Environment.ActiveRootModified();
        }
        int AIndex;
        // Every root passed in must also implement IDesigner, or this cast throws
        // InvalidCastException before any notification runs.
        IDesigner Designer = (IDesigner) ARoot;
        // Notifications are walked from the highest index down to zero, and null entries are
        // skipped.
        for (AIndex = ComponentDesigner.DesignNotifications.GetCount() - 1; AIndex >= 0; AIndex--)
        {
            IDesignNotification x = (IDesignNotification) ComponentDesigner.DesignNotifications.Get(AIndex);
            if (x != null)
                x.ItemsModified(Designer);
        }
    }

    void IRootListUpdate.RootModified(IRoot ARoot)
    {
        this.RootModified(ARoot);
    }

    protected internal object GetInteropDesigner()
    {
        object result_actl = this.interopDesignerRef;
        return result_actl;
    }

    object IInteropDesignerHolder.GetInteropDesigner()
    {
        return this.GetInteropDesigner();
    }

    protected internal void SetInteropDesigner(object Value)
    {
        this.interopDesignerRef = Value;
    }

    void IInteropDesignerHolder.SetInteropDesigner(object Value)
    {
        this.SetInteropDesigner(Value);
    }

    /// <summary>
    /// With no active root the stream is left untouched and nothing is reported.
    /// </summary>
    protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
    {
        if (this.ActiveRoot != null)
        {
            this.ActiveRoot.CopySelectionToStream(S, UnitDependencies);
        }
    }

    /// <summary>
    /// Every list entry is cast to IInternalRoot, so a root that does not implement it throws
    /// InvalidCastException here.
    /// </summary>
    protected internal void DesignerOptionsChanged()
    {
        int I;
        int stop;
        for (I = 0, stop = this.RootList.GetCount() - 1; I <= stop; I++)
        {
            ((IInternalRoot) this.RootList.Get(I)).UpdateOptions();
        }
    }

    /// <summary>
    /// Returns false when no design window with an edit handler was given to the last SetSelection.
    /// </summary>
    protected internal bool EditAction(TEditAction Action)
    {
        bool result;
        if (this.ActiveEditHandler != null)
        {
            result = this.ActiveEditHandler.EditAction(Action);
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Each root is cast to IFile and compared with AnsiCompareFileName, which follows the
    /// platform's file-name case rules; the first match in list order wins, and null means no
    /// match.
    /// </summary>
    protected internal IFile FindFile([In]string FileName)
    {
        int I;
        int stop;
        IFile result;
        for (I = 0, stop = this.RootList.GetCount() - 1; I <= stop; I++)
        {
            result = (IFile) this.RootList.Get(I);
            if (SysUtils.AnsiCompareFileName(result.FileName, FileName) == 0)
            {
                return result;
            }
        }
        return null;
    }

    /// <summary>
    /// SameText ignores case, so "Form1" finds a root named "FORM1"; the first match in current
    /// list order is returned, or null.
    /// </summary>
    protected internal IRoot FindRoot([In]string RootName)
    {
        int I;
        int stop;
        IRoot result;
        for (I = 0, stop = this.RootList.GetCount() - 1; I <= stop; I++)
        {
            result = (IRoot) this.RootList.Get(I);
            if (SysUtils.SameText(result.GetRootName(), RootName))
            {
                return result;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches the root whose Root component equals the argument by object.Equals; returns null if
    /// none does.
    /// </summary>
    protected internal IRoot FindRoot(Component Component)
    {
        int I;
        int stop;
        IRoot result;
        for (I = 0, stop = this.RootList.GetCount() - 1; I <= stop; I++)
        {
            result = (IRoot) this.RootList.Get(I);
            if (object.Equals(result.Root, Component))
            {
                return result;
            }
        }
        return null;
    }

    protected internal IRoot GetActiveRoot()
    {
        IRoot result_actl = this.ActiveRoot;
        return result_actl;
    }

    /// <summary>
    /// Reports the unit of every class from Component down to the named class, base first. For a
    /// class C whose parent is B and whose grandparent is Component, the list fills as [C, B,
    /// Component] and the reverse loop reports Component's unit, then B's, then C's. Unknown names
    /// and classes not derived from Component report nothing. The InheritsFrom check ensures the
    /// parent walk reaches Component and stops.
    /// </summary>
    protected internal void GetClassUnits([In]string ClassName, TGetStrProc Proc)
    {
        ClassReference ClassType = Classes.GetClass(ClassName);
        ClassReference ComponentClass = Elrevia.Delphi.Units.System.ClassOfHandle(typeof(System.ComponentModel.Component).TypeHandle);
        if ((object) ClassType != null && TObjectHelper.InheritsFrom(ClassType, ComponentClass))
        {
            int I;
            TList ClassList = new TList();
            try
            {
                while (true)
                {
                    ClassList.Add(ClassType);
                    if (object.Equals(ClassType, Elrevia.Delphi.Units.System.ClassOfHandle(typeof(System.ComponentModel.Component).TypeHandle)))
                    {
                        break;
                    }
                    ClassType = TObjectHelper.ClassParent(ClassType);
                }
                for (I = ClassList.Count - 1; I >= 0; I--)
                {
                    Proc.Invoke(TypInfo.GetTypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOf(ClassList.get_Items(I)))).UnitName());
                }
            }
            finally
            {
                ClassList.Free();
            }
        }
    }

    /// <summary>
    /// default(TEditState) is the zero value, returned when there is no edit handler.
    /// </summary>
    protected internal TEditState GetEditState()
    {
        TEditState result;
        if (this.ActiveEditHandler != null)
        {
            result = this.ActiveEditHandler.GetEditState();
        }
        else
        {
            result = default(TEditState);
        }
        return result;
    }

    /// <summary>
    /// Uses only the first selected item's type; returns an empty string when Selections is null or
    /// empty.
    /// </summary>
    protected internal string GetFirstSelectionType()
    {
        string result;
        if (this.Selections != null && this.Selections.Count > 0)
        {
            result = TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOf(this.Selections[0])).AssemblyQualifiedName;
        }
        else
        {
            result = "";
        }
        return result;
    }

    /// <summary>
    /// Same rule as GetFirstSelectionType, but gives the unit name of the first item's type.
    /// </summary>
    protected internal string GetFirstSelectionUnit()
    {
        string result;
        if (this.Selections != null && this.Selections.Count > 0)
        {
            result = TTypeInfoHelper.TypeData(TObjectHelper.ClassInfo(Elrevia.Delphi.Units.System.ClassOf(this.Selections[0]))).UnitName();
        }
        else
        {
            result = "";
        }
        return result;
    }

    /// <summary>
    /// Names are reported in current list order, which changes whenever a root is activated.
    /// </summary>
    protected internal void GetRootNames(TGetStrProc Proc)
    {
        int AIndex;
        int stop;
        for (AIndex = 0, stop = this.RootList.GetCount() - 1; AIndex <= stop; AIndex++)
        {
            Proc.Invoke(((IRoot) this.RootList.Get(AIndex)).GetRootName());
        }
    }

    /// <summary>
    /// Does nothing unless there is both an active root and a selection; properties are gathered
    /// against the active root's designer.
    /// </summary>
    protected internal void GetProperties(TGetPropProc Proc)
    {
        if (this.currentRoot != null && this.Selections != null)
        {
            this.GetProperties(this.Selections, this.currentRoot.GetDesigner(), Proc);
        }
    }

    protected internal void GetProperties([In]IDesignerSelections ASelections, [In]IDesigner ADesigner, TGetPropProc Proc)
    {
        // Fixed type-kind mask and no extra filter (null) are passed to the shared property
        // enumerator.
        DesignEditors.GetComponentProperties(ASelections, ((TTypeKinds) 262143), ADesigner, Proc, null);
    }

    /// <summary>
    /// Only an exactly single selection yields a name path; zero or several selected items give an
    /// empty string.
    /// </summary>
    protected internal string GetSelectionName()
    {
        string result = "";
        if (this.Selections != null && this.Selections.Count == 1)
        {
            result = (Elrevia.Delphi.Units.System.HelperOf(this.Selections[0], typeof(TPersistentHelper)) as IPersistentObject).GetNamePath();
        }
        return result;
    }

    /// <summary>
    /// Same single-item rule as GetSelectionName; the class name comes from the item's runtime
    /// class.
    /// </summary>
    protected internal string GetSelectionType()
    {
        string result = "";
        if (this.Selections != null && this.Selections.Count == 1)
        {
            result = TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOf(this.Selections[0]));
        }
        return result;
    }

    /// <summary>
    /// Design windows among the notifications are hidden first, from last to first, then every root
    /// supporting IInternalRoot; entries lacking the interface are skipped through Supports rather
    /// than cast.
    /// </summary>
    protected internal void HideWindows()
    {
        int AIndex;
        int stop;
        for (AIndex = ComponentDesigner.DesignNotifications.GetCount() - 1; AIndex >= 0; AIndex--)
        {
            object TempInterface0;
            if (SysUtils.Supports(ComponentDesigner.DesignNotifications.Get(AIndex), typeof(IDesignWindow).TypeHandle, out TempInterface0))
            {
                IDesignWindow DesignWindow = TempInterface0 as IDesignWindow;
                DesignWindow.WindowHide();
            }
        }
        for (AIndex = 0, stop = this.RootList.GetCount() - 1; AIndex <= stop; AIndex++)
        {
            object TempInterface1;
            if (SysUtils.Supports(this.RootList.Get(AIndex), typeof(IInternalRoot).TypeHandle, out TempInterface1))
            {
                IInternalRoot RootWindow = TempInterface1 as IInternalRoot;
                RootWindow.DesignerHide();
            }
        }
    }

    /// <summary>
    /// Mirrors HideWindows in the same order: notification windows first, then roots.
    /// </summary>
    protected internal void ShowWindows()
    {
        int AIndex;
        int stop;
        for (AIndex = ComponentDesigner.DesignNotifications.GetCount() - 1; AIndex >= 0; AIndex--)
        {
            object TempInterface2;
            if (SysUtils.Supports(ComponentDesigner.DesignNotifications.Get(AIndex), typeof(IDesignWindow).TypeHandle, out TempInterface2))
            {
                IDesignWindow DesignWindow = TempInterface2 as IDesignWindow;
                DesignWindow.WindowShow();
            }
        }
        for (AIndex = 0, stop = this.RootList.GetCount() - 1; AIndex <= stop; AIndex++)
        {
            object TempInterface3;
            if (SysUtils.Supports(this.RootList.Get(AIndex), typeof(IInternalRoot).TypeHandle, out TempInterface3))
            {
                IInternalRoot RootWindow = TempInterface3 as IInternalRoot;
                RootWindow.DesignerShow();
            }
        }
    }

    /// <summary>
    /// Reactivates the given window; a null argument throws on the call.
    /// </summary>
    protected internal void ModalEditDone([In]IActivatable ReturnWindow)
    {
        ReturnWindow.Activate();
    }

    /// <summary>
    /// A leading 'T' is stripped once before lookup, so "TForm1" searches for "Form1"; Delete uses
    /// a 1-based index, removing the first character. If no root has that name the environment is
    /// asked to open it and the list is searched again. A root that is found is resurrected, and
    /// null is returned when opening added nothing.
    /// </summary>
    protected internal IRoot OpenRootClass([In]string ClassName)
    {
        IRoot result;
        string SimpleClassName = ClassName;
        if (SimpleClassName != null && SimpleClassName.Length > 0 && SimpleClassName[0] == 'T')
        {
            Elrevia.Delphi.Units.System.Delete(ref SimpleClassName, 1, 1);
        }
        IRoot Root = this.FindRoot(SimpleClassName);
        if (Root == null)
        {
            this.Environment.OpenRoot(SimpleClassName, false);
            result = this.FindRoot(SimpleClassName);
        }
        else
        {
            result = Root;
        }
        if (result != null)
        {
            ((IInternalRoot) result).Resurrect();
        }
        return result;
    }

    /// <summary>
    /// Without an active root the paste is dropped and the stream is not read.
    /// </summary>
    protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In]TRect Rect)
    {
        if (this.ActiveRoot != null)
        {
            this.ActiveRoot.PasteSelectionFromStream(S, Parent, Rect);
        }
    }

    /// <summary>
    /// Appends the current items to ASelection without clearing it first, so prior contents remain.
    /// </summary>
    protected internal void GetSelection([In]IDesignerSelections ASelection)
    {
        if (this.Selections != null)
        {
            int I;
            int stop;
            for (I = 0, stop = this.Selections.Count - 1; I <= stop; I++)
            {
                ASelection.Add(this.Selections[I]);
            }
        }
    }

    /// <summary>
    /// ADesigner must implement IInternalRoot or be null; a null designer clears the active root.
    /// </summary>
    protected internal void SetSelection([In]IDesigner ADesigner, [In]IDesignWindow DesignWindow, [In]IDesignerSelections ASelection)
    {
        int I;
        bool ChangedActiveRoot;
        IDesignNotification x;
        IInternalRoot Root;
        Root = (IInternalRoot) ADesigner;

        // The change counts as none only when both the root and the selection are the same
        // reference or equal by Equals; the environment is told only when something changed.
        if ((object) this.ActiveRoot == (object) Root && ((object) this.Selections == (object) ASelection || this.Selections != null && ASelection != null && this.Selections.Equals(ASelection)))
        {
            ChangedActiveRoot = false;
        }
        else
        {
            ChangedActiveRoot = true;
        }
        // SetActive is called only on an actual root switch: the old root is deactivated before
        // the new one is activated.
        if ((object) this.ActiveRoot != (object) Root)
        {
            if (this.ActiveRoot != null)
            {
                this.ActiveRoot.SetActive(false);
            }
            if (Root != null)
            {
                Root.SetActive(true);
            }
        }
        IDesignerSelections NotifyArguments;
        // Listeners get a new TDesignerSelections built from ASelection, or null when there is no
        // selection.
        if (ASelection != null)
        {
            NotifyArguments = new TDesignerSelections(ASelection, default(TDesignerSelections.SelectionCopyMode));
        }
        else
        {
            NotifyArguments = null;
        }
        for (I = ComponentDesigner.DesignNotifications.GetCount() - 1; I >= 0; I--)
        {
            x = (IDesignNotification) ComponentDesigner.DesignNotifications.Get(I);
            if (x != null)
                x.SelectionChanged(ADesigner, NotifyArguments);
        }
        // Fields are updated only after the notifications, so a listener reading ActiveRoot or
        // Selections during SelectionChanged still sees the previous values.
        this.currentRoot = Root;
        object TempInterface4;
        // A null design window, as passed by UpdateSelections, leaves no edit handler, so
        // EditAction returns false until a window is supplied.
        if (SysUtils.Supports(DesignWindow, typeof(IEditHandler).TypeHandle, out TempInterface4))
            this.editHandlerRef = TempInterface4 as IEditHandler;
        else
            this.editHandlerRef = null;
        this.selectionSet = ASelection;
        if (ChangedActiveRoot)
        {
            this.Environment.SelectionChanged();
        }
    }

    /// <summary>
    /// Delegates to the active root; does nothing without one.
    /// </summary>
    protected internal void CancelModes()
    {
        if (this.ActiveRoot != null)
        {
            this.ActiveRoot.CancelModes();
        }
    }

    protected internal bool GetControlsLocked()
    {
        bool result_actl = this.controlsLocked;
        return result_actl;
    }

    /// <summary>
    /// Stores the flag, then pushes it to every root currently in the list, each cast to
    /// IInternalRoot.
    /// </summary>
    protected internal void SetControlsLocked(bool Value)
    {
        this.controlsLocked = Value;
        int I;
        int stop;
        for (I = 0, stop = this.RootList.GetCount() - 1; I <= stop; I++)
        {
            ((IInternalRoot) this.RootList.Get(I)).SetControlsLocked(Value);
        }
    }

    /// <summary>
    /// Index refers to current list order, which RootActivated and RemoveDependenciesOn change.
    /// </summary>
    protected internal IRoot GetRoots(int Index)
    {
        IRoot result = (IRoot) this.RootList.Get(Index);
        return result;
    }

    protected internal int GetRootsCount()
    {
        int result = this.RootList.GetCount();
        return result;
    }

    [return: TAliasType(typeof(ClassReference))]
    protected internal ClassReference GetFirstSelectionClass()
    {
        ClassReference result;
        if (this.Selections != null && this.Selections.Count > 0)
        {
            result = TObjectHelper.ClassType(this.Selections[0]);
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Creates a module instance with null arguments just to ask whether it can be nested; false
    /// when no custom module class is registered for the name.
    /// </summary>
    protected internal bool IsNestable([In]string ClassName)
    {
        TBaseCustomModule.BaseCustomModuleFactory CustomModuleClass = this.FindCustomModuleClass(ClassName);
        bool result = (object) CustomModuleClass != null && ((ICustomModule) (CustomModuleClass.CreateInstance(null, null) as TBaseCustomModule)).Nestable();
        return result;
    }

    /// <summary>
    /// Permanently reorders the root list before cleanup. Walking backward, roots whose implementor
    /// has no InheritedFrom are inserted at the front and the rest are appended. For [A base, B
    /// derived, C base, D derived] this builds [D], [C, D], [C, D, B], then [A, C, D, B]: base
    /// roots keep their order ahead of derived ones, which end up reversed. Each root then drops
    /// its dependencies on the component in that new order.
    /// </summary>
    protected internal void RemoveDependenciesOn([In]Component Component)
    {
        int I;
        int stop;
        IInterfaceList NonImplementors = new TInterfaceList();
        for (I = this.RootList.GetCount() - 1; I >= 0; I--)
        {
            if (((IInternalRoot) this.RootList.Get(I)).Implementor().InheritedFrom == null)
            {
                if (NonImplementors.GetCount() == 0)
                {
                    NonImplementors.Add(this.RootList.Get(I));
                }
                else
                {
                    NonImplementors.Insert(0, this.RootList.Get(I));
                }
            }
            else
            {
                NonImplementors.Add(this.RootList.Get(I));
            }
        }
        for (I = 0, stop = NonImplementors.GetCount() - 1; I <= stop; I++)
        {
            this.RootList.Put(I, NonImplementors.Get(I));
        }
        for (I = 0, stop = this.RootList.GetCount() - 1; I <= stop; I++)
        {
            ((IInternalRoot) this.RootList.Get(I)).RemoveDependenciesOn(Component);
        }
    }

    /// <summary>
    /// A non-null root is moved to index 0, so UpdateSelections activates it unless it is dormant.
    /// Null clears the active root without touching the selection. The environment and the shared
    /// designer registry are notified in both cases, and this instance must implement
    /// IInternalComponentDesigner for that cast.
    /// </summary>
    protected internal void RootActivated([In]IRoot ARoot)
    {
        if (ARoot != null)
        {
            this.RootList.Remove(ARoot);
            this.RootList.Insert(0, ARoot);
            this.UpdateSelections();
        }
        else
        {
            this.currentRoot = null;
        }
        this.Environment.RootActivated();
        if (ComponentDesigner.InternalDesigners != null)
        {
            ComponentDesigner.InternalDesigners.ActivateDesigner(((IInternalComponentDesigner) this));
        }
    }

    /// <summary>
    /// Each root is cast to IInternalRoot and asked to refresh its dependencies, in list order.
    /// </summary>
    protected internal void UpdateRootDependents()
    {
        int I;
        int stop;
        for (I = 0, stop = this.RootList.GetCount() - 1; I <= stop; I++)
        {
            ((IInternalRoot) this.RootList.Get(I)).UpdateDependencies();
        }
    }

    /// <summary>
    /// A call made while another is running returns at once, so SetSelection's notifications cannot
    /// recurse into it.
    /// </summary>
    protected internal void UpdateSelections()
    {
        if (!this.selectionUpdating)
        {
            try
            {
                this.selectionUpdating = true;
                int I;
                IInternalRoot NewActive = null;
                // NewActive stays null when the list is empty or every root is dormant, and
                // SetSelection then clears the active root with an empty selection.
                for (I = 0; I <= this.RootList.GetCount() - 1; I++)
                {
                    NewActive = (IInternalRoot) this.RootList.Get(I);
                    if (NewActive.IsDormant())
                    {
                        NewActive = null;
                    }
                    else
                    {
                        break;
                    }
                }
                IDesigner NewActiveDesigner = null;
                IDesignerSelections ASelection = new TDesignerSelections();
                if (NewActive != null)
                {
                    NewActiveDesigner = (IDesigner) NewActive;
                    NewActiveDesigner.GetSelections(ASelection);
                }
                this.SetSelection(NewActiveDesigner, null, ASelection);
            }
            finally
            {
                // Reset in finally so an exception during selection does not leave later updates
                // blocked.
                this.selectionUpdating = false;
            }
        }
    }

    /// <summary>
    /// An empty or null name gives the default "TForm". Groups are scanned from the last index
    /// down, so a later entry wins over an earlier one with the same base class name. Unlike
    /// FindCustomModuleClass, no load is requested first, so only groups already registered are
    /// seen.
    /// </summary>
    protected internal string FindBaseClass([In]string AClassName)
    {
        CustomModuleGroup BaseClassDesc = null;
        int I;

        // empty class
        string result = "TForm";
        if (!string.IsNullOrEmpty(AClassName))
        {

            // Look & see if there's already a module defined
            for (I = ComponentDesigner.ComponentGroups.Count - 1; I >= 0; I--)
            {
                BaseClassDesc = ComponentDesigner.ComponentGroups.get_Items(I) as CustomModuleGroup;
                if (TObjectHelper.ClassNameIs(BaseClassDesc.BaseClass, AClassName) && this.ValidBaseClass(BaseClassDesc.BaseClass))
                {
                    result = BaseClassDesc.BaseClassName;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The environment is asked to load the class first so that groups registered during that load
    /// are visible to the scan below; the result is null for an empty name or no match.
    /// </summary>
    protected internal TBaseCustomModule.BaseCustomModuleFactory FindCustomModuleClass([In]string AClassName)
    {
        CustomModuleGroup BaseClassDesc = null;
        int I;
        TBaseCustomModule.BaseCustomModuleFactory result = null;
        if (!string.IsNullOrEmpty(AClassName))
        {

            // Look & see if there's already a module defined
            this.Environment.LoadCustomModuleClass(AClassName, ((IComponentDesigner) this));
            for (I = ComponentDesigner.ComponentGroups.Count - 1; I >= 0; I--)
            {
                BaseClassDesc = ComponentDesigner.ComponentGroups.get_Items(I) as CustomModuleGroup;
                if (TObjectHelper.ClassNameIs(BaseClassDesc.BaseClass, AClassName) && this.ValidBaseClass(BaseClassDesc.BaseClass))
                {
                    result = BaseClassDesc.CustomModuleClass;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// FindCustomModuleClass is called only for its loading side effect; its result is ignored and
    /// the same scan decides the answer.
    /// </summary>
    protected internal bool IsRootBaseClass([In]string AClassName)
    {
        int I;
        CustomModuleGroup BaseClassDesc;
        bool result = false;
        if (!string.IsNullOrEmpty(AClassName))
        {

            // Look & see if there's already a module defined
            this.FindCustomModuleClass(AClassName);
            for (I = ComponentDesigner.ComponentGroups.Count - 1; I >= 0; I--)
            {
                BaseClassDesc = ComponentDesigner.ComponentGroups.get_Items(I) as CustomModuleGroup;
                if (TObjectHelper.ClassNameIs(BaseClassDesc.BaseClass, AClassName) && this.ValidBaseClass(BaseClassDesc.BaseClass))
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Object-style helpers delegate to TObjectHelper with this instance.
    /// </summary>
    public void Free()
    {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    
    public ClassReference ClassType()
    {
        return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Delegate type used as this class's class reference; the static methods below cast it to
    /// ClassReference before delegating to TObjectHelper.
    /// </summary>
    public delegate TComponentDesigner ComponentDesignerClassRef(bool AAllocatePobject);
    
    [TMethod(4)]
    public static string ClassName(TComponentDesigner.ComponentDesignerClassRef Self)
    {
        return TObjectHelper.ClassName((ClassReference) Self);
    }

    [TMethod(4)]
    public static bool ClassNameIs(TComponentDesigner.ComponentDesignerClassRef Self, [In]string Name)
    {
        return TObjectHelper.ClassNameIs((ClassReference) Self, Name);
    }

    [TMethod(4)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TComponentDesigner.ComponentDesignerClassRef Self)
    {
        return TObjectHelper.ClassParent((ClassReference) Self);
    }

    [TMethod(4)]
    public static System.Type ClassInfo(TComponentDesigner.ComponentDesignerClassRef Self)
    {
        return TObjectHelper.ClassInfo((ClassReference) Self);
    }

    [TMethod(4)]
    public static bool InheritsFrom(TComponentDesigner.ComponentDesignerClassRef Self, ClassReference AClass)
    {
        return TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
    }

    [TMethod(4)]
    public static MemberInfo MethodAddress(TComponentDesigner.ComponentDesignerClassRef Self, [In]string AName)
    {
        return TObjectHelper.MethodAddress((ClassReference) Self, AName);
    }

    [TMethod(4)]
    public static string MethodName(TComponentDesigner.ComponentDesignerClassRef Self, MemberInfo ACode)
    {
        return TObjectHelper.MethodName((ClassReference) Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }
}

/// <summary>
/// Stream adapter that carries an integer modification time alongside the wrapped stream.
/// </summary>
[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
public class TDatedStreamAdapter : TStreamAdapter, IDatedStream
{
    /// <summary>
    /// Stored exactly as given to the constructor or SetModifyTime; no conversion or clock lookup
    /// happens here.
    /// </summary>
    internal int modifyTimeValue;

    /// <summary>
    /// Same class-constructor ordering as TComponentDesigner, so the ownership table exists before
    /// the base constructor reads it.
    /// </summary>
    static TDatedStreamAdapter()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
    }

    protected internal int GetModifyTime()
    {
        int result_actl = this.modifyTimeValue;
        return result_actl;
    }

    int IDatedStream.GetModifyTime()
    {
        return this.GetModifyTime();
    }

    protected internal void SetModifyTime(int Time)
    {
        this.modifyTimeValue = Time;
    }

    void IDatedStream.SetModifyTime(int Time)
    {
        this.SetModifyTime(Time);
    }

    /// <summary>
    /// Owned selects entry 1 of ComponentDesigner.StreamOwnershipValues and false selects entry 0;
    /// it defaults to true.
    /// </summary>
    public TDatedStreamAdapter([In]TStream Stream, int Date, [DefaultParameterValue(true)]bool Owned) : 
        base(Stream, ComponentDesigner.StreamOwnershipValues[Owned ? 1 : 0])
    {
        this.modifyTimeValue = Date;
    }
}

/// <summary>
/// Answers the tools query by asking the design environment whether a component class is currently
/// picked.
/// </summary>
[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
public class TEnvironmentTools : ITools
{
    /// <summary>
    /// Set once by the constructor without a null check; ToolSelected dereferences it.
    /// </summary>
    internal IDesignEnvironment environmentService;

    static TEnvironmentTools()
    {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentDesigner).TypeHandle);
    }

    /// <summary>
    /// True exactly when the environment's current component class is non-null.
    /// </summary>
    protected internal bool ToolSelected()
    {
        bool result = this.environmentService.GetCurCompClass() != null;
        return result;
    }

    bool ITools.ToolSelected()
    {
        return this.ToolSelected();
    }

    public TEnvironmentTools([In]IDesignEnvironment Environment) : 
        base()
    {
        this.environmentService = Environment;
    }

    /// <summary>
    /// Object-style helpers delegate to TObjectHelper, matching those on TComponentDesigner.
    /// </summary>
    public void Free()
    {
        TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(ClassReference))]
    
    public ClassReference ClassType()
    {
        return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// Class reference delegate; static members cast it to ClassReference for TObjectHelper.
    /// </summary>
    public delegate TEnvironmentTools EnvironmentToolsClassRef(bool AAllocatePobject);
    
    [TMethod(4)]
    public static string ClassName(TEnvironmentTools.EnvironmentToolsClassRef Self)
    {
        return TObjectHelper.ClassName((ClassReference) Self);
    }

    [TMethod(4)]
    public static bool ClassNameIs(TEnvironmentTools.EnvironmentToolsClassRef Self, [In]string Name)
    {
        return TObjectHelper.ClassNameIs((ClassReference) Self, Name);
    }

    [TMethod(4)]
    [return: TAliasType(typeof(ClassReference))]
    public static ClassReference ClassParent(TEnvironmentTools.EnvironmentToolsClassRef Self)
    {
        return TObjectHelper.ClassParent((ClassReference) Self);
    }

    [TMethod(4)]
    public static System.Type ClassInfo(TEnvironmentTools.EnvironmentToolsClassRef Self)
    {
        return TObjectHelper.ClassInfo((ClassReference) Self);
    }

    [TMethod(4)]
    public static bool InheritsFrom(TEnvironmentTools.EnvironmentToolsClassRef Self, ClassReference AClass)
    {
        return TObjectHelper.InheritsFrom((ClassReference) Self, AClass);
    }

    [TMethod(4)]
    public static MemberInfo MethodAddress(TEnvironmentTools.EnvironmentToolsClassRef Self, [In]string AName)
    {
        return TObjectHelper.MethodAddress((ClassReference) Self, AName);
    }

    [TMethod(4)]
    public static string MethodName(TEnvironmentTools.EnvironmentToolsClassRef Self, MemberInfo ACode)
    {
        return TObjectHelper.MethodName((ClassReference) Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }
}

}
