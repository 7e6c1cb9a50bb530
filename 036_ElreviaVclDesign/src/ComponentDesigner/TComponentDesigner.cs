/*
 * Keeps an ordered list of open design roots, tracks which root is active and what is selected in
 * it, and passes designer events on to the global design notifications and the design environment.
 * Roots enter and leave through the IRootListUpdate calls. RootActivated moves a root to the front
 * of rootList, and UpdateSelections then hands the first non-dormant root's selection to
 * SetSelection. SetSelection stores the active root, its edit handler and the selection together,
 * while removal, dormancy and null activation only clear activeRoot. Edit, clipboard and property
 * calls act on the active root or selection, and do nothing or return empty values when there is
 * none.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
	using TTypeKinds = Elrevia.Vcl.TypInfo.TTypeKinds;

	public abstract partial class TComponentDesigner : IRootListUpdate, IInteropDesignerHolder
	{
		/// <summary>
		/// Passed as the type-kind filter to DesignEditors.Unit.GetComponentProperties in
		/// GetProperties.
		/// </summary>
		private static readonly TTypeKinds AllTypeKinds = (TTypeKinds)0x3FFFF;

		/// <summary>
		/// Ordered list of open roots. RootActivated moves each activated root to index 0, so
		/// lookups and UpdateSelections see the most recently activated roots first.
		/// </summary>
		internal IInterfaceList rootList = new TInterfaceList();
		internal IInternalRoot activeRoot;
		/// <summary>
		/// Taken from the design window given to SetSelection when that window supports
		/// IEditHandler, and null otherwise. EditAction and GetEditState return false or the
		/// default state while it is null.
		/// </summary>
		internal IEditHandler activeEditHandler;
		internal IDesignEnvironment environment;
		internal IDesignerSelections selections;
		internal bool controlsLocked;
		internal bool updatingSelections;
		internal object interopDesigner;

		protected internal IEditHandler ActiveEditHandler { get { return activeEditHandler; } }

		protected internal IInternalRoot ActiveRoot { get { return activeRoot; } }

		protected internal IDesignEnvironment Environment { get { return environment; } set { environment = value; } }

		protected internal IInterfaceList RootList { get { return rootList; } }

		protected internal IDesignerSelections Selections { get { return selections; } }

		protected internal void RootListAdd([In] IRoot ARoot)
		{
			RootList.Add(ARoot);
		}

		void IRootListUpdate.RootListAdd(IRoot ARoot) { this.RootListAdd(ARoot); }

		protected internal void RootListRemove([In] IRoot ARoot)
		{
			RootList.Remove(ARoot);
			// The removed root stops being active, so later calls that go through ActiveRoot do
			// nothing instead of reaching a root that is no longer listed.
			if (activeRoot != null && ((object)activeRoot).Equals(ARoot))
				activeRoot = null;
			if (Unit.internalDesigners != null)
				Unit.internalDesigners.RemoveRoot(ARoot);
		}

		void IRootListUpdate.RootListRemove(IRoot ARoot) { this.RootListRemove(ARoot); }

		protected internal void RootGoingDormant([In] IRoot ARoot)
		{
			if (activeRoot != null && ((object)activeRoot).Equals(ARoot))
				activeRoot = null;
			// With the active root cleared, UpdateSelections picks the first non-dormant root left
			// in rootList, or clears the selection if there is none.
			UpdateSelections();
		}

		void IRootListUpdate.RootGoingDormant(IRoot ARoot) { this.RootGoingDormant(ARoot); }

		protected internal void RootModified([In] IRoot ARoot)
		{
			// Listeners and the environment hear of a modification only when the modified root is
			// the active one.
			if ((object)activeRoot == (object)ARoot)
			{
				if (Unit.EvActiveRootModifiedEvent != null)
					Unit.EvActiveRootModifiedEvent.Send(this);
				Environment.ActiveRootModified();
			}

			// Designer is null when the root does not implement IDesigner. Each entry that
			// implements IDesignNotification still gets the call, from the last entry to the
			// first.
			IDesigner Designer = ARoot as IDesigner;
			for (int I = Unit.designNotifications.GetCount() - 1; I >= 0; I--)
			{
				IDesignNotification Notify = (Unit.designNotifications.Get(I) as IDesignNotification);
				if (Notify != null)
					Notify.ItemsModified(Designer);
			}
		}

		void IRootListUpdate.RootModified(IRoot ARoot) { this.RootModified(ARoot); }

		protected internal object GetInteropDesigner()
		{
			return interopDesigner;
		}

		object IInteropDesignerHolder.InteropDesigner { get { return this.GetInteropDesigner(); } set { this.SetInteropDesigner(value); } }

		protected internal void SetInteropDesigner(object Value)
		{
			interopDesigner = Value;
		}

		protected internal void CopySelectionToStream(TMemoryStream S, TStrings UnitDependencies)
		{
			if (ActiveRoot != null)
				ActiveRoot.CopySelectionToStream(S, UnitDependencies);
		}

		protected internal void DesignerOptionsChanged()
		{
			// Loop pattern used throughout this class: the I1 >= 0 guard keeps the do-while from
			// running on an empty list, and I4 is one past the last index. With three roots, I3
			// takes the values 0, 1 and 2. Each root must implement IInternalRoot, because the
			// cast result is called directly.
			int I1 = 0;
			{
				int I2 = RootList.GetCount() - 1;
				I1 = I2;
				if (I1 >= 0)
				{
					int I4 = I1 + 1;

					int I3 = 0;
					do {
						(RootList.Get(I3) as IInternalRoot).UpdateOptions();
						++I3;
					} while (I3 != I4);
				}

			}
		}

		protected internal bool EditAction(TEditAction Action)
		{
			if (ActiveEditHandler != null)
				return ActiveEditHandler.EditAction(Action);
			else
				return false;
		}

		protected internal IFile FindFile([In] string FileName)
		{
			int I1 = 0;
			{
				int I2 = RootList.GetCount() - 1;
				I1 = I2;
				if (I1 >= 0)
				{
					int I4 = I1 + 1;

					int I3 = 0;
					IFile F;
					do {
						F = (RootList.Get(I3) as IFile);
						// Returns the first root in list order whose FileName matches by
						// AnsiCompareFileName, or null after the loop.
						if (Elrevia.Vcl.Units.SysUtils.AnsiCompareFileName(F.FileName, FileName) == 0)
							return F;
						++I3;
					} while (I3 != I4);
				}

			}
			return null;
		}

		protected internal IRoot FindRoot([In] string RootName)
		{
			int I1 = 0;
			{
				int I2 = RootList.GetCount() - 1;
				I1 = I2;
				if (I1 >= 0)
				{
					int I4 = I1 + 1;

					int I3 = 0;
					IRoot R;
					do {
						R = (RootList.Get(I3) as IRoot);
						// Returns the first root whose name matches by SameText. Activated roots
						// move to the front, so if names repeat, the most recently activated one
						// is found.
						if (Elrevia.Vcl.Units.SysUtils.SameText(R.GetRootName(), RootName))
							return R;
						++I3;
					} while (I3 != I4);
				}

			}
			return null;
		}

		protected internal IRoot FindRoot(Component Component)
		{
			int I1 = 0;
			{
				int I2 = RootList.GetCount() - 1;
				I1 = I2;
				if (I1 >= 0)
				{
					int I4 = I1 + 1;

					int I3 = 0;
					IRoot R;
					do {
						R = (RootList.Get(I3) as IRoot);
						if (Object.Equals((Object)(R.Root), (Object)Component))
							return R;
						++I3;
					} while (I3 != I4);
				}

			}
			return null;
		}

		protected internal IRoot GetActiveRoot()
		{
			return ActiveRoot;
		}

		protected internal void GetClassUnits([In] string ClassName, TGetStrProc Proc)
		{
			TClass C = Classes.Unit.GetClass(ClassName);
			// Unknown classes, and classes not assignable to Component, produce no callbacks. This
			// check also ensures that the parent walk below reaches Component and stops there.
			if (C == null || !typeof(Component).IsAssignableFrom(TObjectHelper.ClassInfo(C)))
				return;
			TList L = new TList();
			try
			{
				while (true)
				{
					L.Add(C);
					if (TObjectHelper.ClassInfo(C) == typeof(Component))
						break;
					C = TObjectHelper.ClassParent(C);
				}
				// The chain was collected from the class up to Component, so walking it backwards
				// reports unit names base first. For a class C whose parent P derives directly
				// from Component, Proc gets the units of Component, then P, then C.
				for (int I = L.Count - 1; I >= 0; I--)
					Proc(TypInfo.Unit.GetTypeData(TObjectHelper.ClassInfo(L[I] as TClass)).UnitName());
			}
			finally
			{
				L.Free();
			}
		}

		protected internal TEditState GetEditState()
		{
			if (ActiveEditHandler != null)
				return ActiveEditHandler.GetEditState();
			else
				return default(TEditState);
		}

		protected internal String GetFirstSelectionType()
		{
			if (Selections != null && Selections.Count > 0)
				return TObjectHelper.ClassInfo(TObjectHelper.ClassType((object)Selections[0]))
				   .AssemblyQualifiedName;
			else
				return "";
		}

		protected internal String GetFirstSelectionUnit()
		{
			if (Selections != null && Selections.Count > 0)
				return TTypeInfoHelper.TypeData(TObjectHelper.ClassInfo(TObjectHelper.ClassType((object)Selections[0])))
				   .UnitName();
			else
				return "";
		}

		protected internal void GetRootNames(TGetStrProc Proc)
		{
			int I1 = 0;
			{
				int I2 = RootList.GetCount() - 1;
				I1 = I2;
				if (I1 >= 0)
				{
					int I4 = I1 + 1;

					int I3 = 0;
					do {
						Proc(((RootList.Get(I3) as IRoot).GetRootName()));
						++I3;
					} while (I3 != I4);
				}

			}
		}

		protected internal void GetProperties(TGetPropProc Proc)
		{
			// Nothing is reported without an active root and a selection. Otherwise the query uses
			// the active root's designer.
			if (activeRoot != null && Selections != null)
				GetProperties(Selections, activeRoot.GetDesigner(), Proc);
		}

		protected internal void GetProperties([In] IDesignerSelections ASelections, [In] IDesigner ADesigner, TGetPropProc Proc)
		{
			DesignEditors.Unit.GetComponentProperties(ASelections, AllTypeKinds, ADesigner, Proc, null);
		}

		protected internal String GetSelectionName()
		{
			String Result = "";
			// Only a single selection has a name. No selection or several selected items give an
			// empty string, as in GetSelectionType.
			if (Selections != null && Selections.Count == 1)
				Result = TPersistentHelper.GetNamePath(Selections[0] as MarshalByRefObject);
			return Result;
		}

		protected internal String GetSelectionType()
		{
			String Result = "";
			if (Selections != null && Selections.Count == 1)
				Result = TObjectHelper.ClassName(TObjectHelper.ClassType((object)Selections[0]));
			return Result;
		}

		protected internal void HideWindows()
		{
			// Design windows among the notifications are hidden first, from the last to the first.
			// Then each root that supports IInternalRoot hides its designer, in list order.
			// Entries without the interface are skipped. ShowWindows follows the same order.
			for (int I = Unit.designNotifications.GetCount() - 1; I >= 0; I--)
			{
				object DW;
				if (Elrevia.Vcl.Units.SysUtils.Supports(Unit.designNotifications.Get(I), typeof(IDesignWindow).TypeHandle, out DW))
					(DW as IDesignWindow).WindowHide();
			}
			int Last = RootList.GetCount() - 1;
			for (int I = 0; I <= Last; I++)
			{
				object AnIR;
				if (Elrevia.Vcl.Units.SysUtils.Supports(RootList.Get(I), typeof(IInternalRoot).TypeHandle, out AnIR))
					(AnIR as IInternalRoot).DesignerHide();
			}
		}

		protected internal void ShowWindows()
		{
			for (int I = Unit.designNotifications.GetCount() - 1; I >= 0; I--)
			{
				object DW;
				if (Elrevia.Vcl.Units.SysUtils.Supports(Unit.designNotifications.Get(I), typeof(IDesignWindow).TypeHandle, out DW))
					(DW as IDesignWindow).WindowShow();
			}
			int Last = RootList.GetCount() - 1;
			for (int I = 0; I <= Last; I++)
			{
				object AnIR;
				if (Elrevia.Vcl.Units.SysUtils.Supports(RootList.Get(I), typeof(IInternalRoot).TypeHandle, out AnIR))
					(AnIR as IInternalRoot).DesignerShow();
			}
		}

		protected internal void ModalEditDone([In] IActivatable ReturnWindow)
		{
			ReturnWindow.Activate();
		}

		protected internal IRoot OpenRootClass([In] string ClassName)
		{
			string Name = ClassName;
			// A leading 'T' is dropped before the lookup, so "TForm1" is searched as "Form1". A
			// name that does not start with T is used as it is.
			if (Name != null && Name.Length > 0 && Name[0] == 'T')
				Name = Name.Remove(0, 1);
			IRoot Result;
			IRoot R = FindRoot(Name);
			if (R == null)
			{
				// When no root has that name, the environment is asked to open it and the list is
				// searched again. The result stays null if no matching root was added.
				Environment.OpenRoot(Name, false);
				Result = FindRoot(Name);
			}
			else
				Result = (R);

			if (Result != null)
				(Result as IInternalRoot).Resurrect();
			return Result;
		}

		protected internal void PasteSelectionFromStream(TMemoryStream S, Component Parent, [In] TRect Rect)
		{
			if (ActiveRoot != null)
				ActiveRoot.PasteSelectionFromStream(S, Parent, Rect);
		}

		protected internal void GetSelection([In] IDesignerSelections ASelection)
		{
			if (Selections != null)
			{
				int I1 = 0;
				{
					int I2 = Selections.Count - 1;
					I1 = I2;
					if (I1 >= 0)
					{
						int I4 = I1 + 1;

						int I3 = 0;
						do {
							ASelection.Add(Selections[I3]);
							++I3;
						} while (I3 != I4);
					}

				}
			}
		}

		protected internal void SetSelection([In] IDesigner ADesigner, [In] IDesignWindow DesignWindow, [In] IDesignerSelections ASelection)
		{
			IInternalRoot AR = ADesigner as IInternalRoot;
			bool WindowChanged = false;
			// WindowChanged is computed from the old active root and selection before either is
			// replaced. It is true when the designer differs, or when the selection is a different
			// object that is not Equals to the current one.
			if ((object)(ActiveRoot) != AR || (object)(Selections) != ASelection && !(Selections != null && ASelection != null && Selections.Equals(ASelection)))
				WindowChanged = true;
			if ((object)ActiveRoot != AR)
			{
				// The old root is deactivated before the new one is activated. Nothing changes
				// here when the same root is passed again.
				if (ActiveRoot != null)
					ActiveRoot.SetActive(false);
				if (AR != null)
					AR.SetActive(true);
			}

			IDesignerSelections NewSelections;
			// Notifications receive a new TDesignerSelections built from ASelection, or null. The
			// selections field keeps ASelection itself.
			if (ASelection != null)
				NewSelections = new TDesignerSelections(ASelection, false) as IDesignerSelections;
			else
				NewSelections = null;

			for (int I = Unit.designNotifications.GetCount() - 1; I >= 0; I--)
			{
				IDesignNotification DN = (Unit.designNotifications.Get(I) as IDesignNotification);
				if (DN != null)
					DN.SelectionChanged(ADesigner, NewSelections);
			}
			activeRoot = AR;
			object EditHandler;
			if (Elrevia.Vcl.Units.SysUtils.Supports(DesignWindow, typeof(IEditHandler).TypeHandle, out EditHandler))
				activeEditHandler = EditHandler as IEditHandler;
			else
				activeEditHandler = null;
			selections = ASelection;
			if (WindowChanged)
				Environment.SelectionChanged();
		}

		protected internal void CancelModes()
		{
			if (ActiveRoot != null)
				ActiveRoot.CancelModes();
		}

		protected internal bool GetControlsLocked()
		{
			return controlsLocked;
		}

		protected internal void SetControlsLocked(bool Value)
		{
			// The flag is stored for GetControlsLocked and pushed to each root that is in the list
			// at the time of the call.
			controlsLocked = Value;
			int I1 = 0;
			{
				int I2 = RootList.GetCount() - 1;
				I1 = I2;
				if (I1 >= 0)
				{
					int I4 = I1 + 1;

					int I3 = 0;
					do {
						(RootList.Get(I3) as IInternalRoot).SetControlsLocked(Value);
						++I3;
					} while (I3 != I4);
				}

			}
		}

		protected internal IRoot GetRoots(int Index)
		{
			return RootList.Get(Index) as IRoot;
		}

		protected internal int GetRootsCount()
		{
			return RootList.GetCount();
		}

		[return: TAliasType(typeof(TClass))]
		protected internal TClass GetFirstSelectionClass()
		{
			if (Selections != null && Selections.Count > 0)
				return TObjectHelper.ClassType((Selections[0]));
			else
				return null;
		}

		protected internal bool IsNestable([In] string ClassName)
		{
			TBaseCustomModule.bw CMC = FindCustomModuleClass(ClassName);
			// False when no custom module class is found for the name. Otherwise the ICustomModule
			// obtained from CMC decides, through Nestable.
			return (CMC != null && (CMC.__n44d8890f883820620ec58307(null, null) as ICustomModule)
			   .Nestable());
		}

		protected internal void RemoveDependenciesOn([In] Component Component)
		{
			IInterfaceList La = new TInterfaceList();
			// Builds a new order in La: roots with no ancestor come first in their existing order,
			// and roots with an ancestor follow in reverse order. For roots A (no ancestor), B
			// (ancestor) and C (no ancestor), the backward pass gives C, then C B, then A C B.
			for (int I = RootList.GetCount() - 1; I >= 0; I--)
			{
				if ((RootList.Get(I) as IInternalRoot).Implementor().ancestor == null)
					if (La.GetCount() == 0)
						La.Add(RootList.Get(I));
					else
						La.Insert(0, RootList.Get(I));
				else
					La.Add(RootList.Get(I));
			}
			int LastMoved = La.GetCount() - 1;
			// The new order is written back into rootList. Every root then drops its dependencies
			// on the component in that order, so roots without an ancestor are processed first.
			for (int I = 0; I <= LastMoved; I++)
				RootList.Put(I, La.Get(I));
			int Last = RootList.GetCount() - 1;
			for (int I = 0; I <= Last; I++)
				(RootList.Get(I) as IInternalRoot).RemoveDependenciesOn(Component);
		}

		protected internal void RootActivated([In] IRoot ARoot)
		{
			if (ARoot != null)
			{
				// Remove followed by Insert at 0 moves the root to the front, so the
				// UpdateSelections call below picks it unless it is dormant.
				RootList.Remove(ARoot);
				RootList.Insert(0, ARoot);
				UpdateSelections();
			}
			else
				activeRoot = null;

			Environment.RootActivated();
			if (Unit.internalDesigners != null)
				Unit.internalDesigners.ActivateDesigner(this as IInternalComponentDesigner);
		}

		protected internal void UpdateRootDependents()
		{
			int I1 = 0;
			{
				int I2 = RootList.GetCount() - 1;
				I1 = I2;
				if (I1 >= 0)
				{
					int I4 = I1 + 1;

					int I3 = 0;
					do {
						(RootList.Get(I3) as IInternalRoot).UpdateDependencies();
						++I3;
					} while (I3 != I4);
				}

			}
		}

		protected internal void UpdateSelections()
		{
			// A call made while an update is running returns at once. The finally block resets the
			// flag even if SetSelection throws.
			if (!(updatingSelections))
				try
				{
					updatingSelections = true;
					IInternalRoot AR = null;
					int Last = RootList.GetCount() - 1;
					// AR ends as the first non-dormant root in list order. It is null when the
					// list is empty or every root is dormant.
					for (int I = 0; I <= Last; I++)
					{
						AR = RootList.Get(I) as IInternalRoot;
						if (!(AR.IsDormant()))
							break;
						AR = null;
					}
					IDesigner Designer;
					IDesignerSelections Sel = new TDesignerSelections() as IDesignerSelections;
					Designer = null;
					if (AR != null)
					{
						Designer = AR as IDesigner;
						Designer.GetSelections(Sel);
					}
					// With no live root, SetSelection gets a null designer, no design window and
					// an empty selection, which clears the active root.
					SetSelection(Designer, null, Sel);
				}
				finally
				{
					updatingSelections = false;
				}
		}

		protected internal String FindBaseClass([In] string AClassName)
		{
			// "TForm" is returned for an empty name, or when no registered module has a matching
			// valid base class.
			String Result = "TForm";
			if (AClassName != null && AClassName.Length > 0)
			{
				// The search runs from the end of customModules, so the last matching registration
				// wins. Unlike FindCustomModuleClass, this method asks the environment to load
				// nothing first.
				for (int I = Unit.customModules.Count - 1; I >= 0; I--)
				{
					TCustomModuleReg Point = Unit.customModules[I] as TCustomModuleReg;
					if (TObjectHelper.ClassNameIs(Point.BaseClass, AClassName) && ValidBaseClass(Point.BaseClass))
					{
						Result = Point.BaseClassName;
						break;
					}
				}
			}
			return Result;
		}

		[return: TAliasType(typeof(TCustomModuleClass))]
		protected internal TBaseCustomModule.bw FindCustomModuleClass([In] string AClassName)
		{
			TBaseCustomModule.bw Result = null;
			if (AClassName != null && AClassName.Length > 0)
			{
				// The environment is asked to load a custom module class for this name before
				// customModules is searched.
				Environment.LoadCustomModuleClass(AClassName, this as IComponentDesigner);
				for (int I = Unit.customModules.Count - 1; I >= 0; I--)
				{
					TCustomModuleReg Point = Unit.customModules[I] as TCustomModuleReg;
					if (TObjectHelper.ClassNameIs(Point.BaseClass, AClassName) && ValidBaseClass(Point.BaseClass))
					{
						Result = Point.CustomModuleClass;
						break;
					}
				}
			}
			return Result;
		}

		protected internal bool IsRootBaseClass([In] string AClassName)
		{
			bool Result = false;
			if (AClassName != null && AClassName.Length > 0)
			{
				// Called only for its loading step. Its result is ignored, and the same search
				// runs again to produce the bool.
				FindCustomModuleClass(AClassName);
				for (int I = Unit.customModules.Count - 1; I >= 0; I--)
				{
					TCustomModuleReg Point = Unit.customModules[I] as TCustomModuleReg;
					if (TObjectHelper.ClassNameIs(Point.BaseClass, AClassName) && ValidBaseClass(Point.BaseClass))
					{
						Result = true;
						break;
					}
				}
			}
			return Result;
		}

		/// <summary>
		/// These object members forward to TObjectHelper, passing this instance or the given class.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static String ClassName(Klass Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(Klass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(Klass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(Klass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(Klass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(Klass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static String MethodName(Klass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
