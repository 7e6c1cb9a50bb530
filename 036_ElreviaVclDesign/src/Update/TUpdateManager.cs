/*
 * Keeps a designed root component in step with its ancestor, and passes changes on to descendant
 * managers that inherit from it. Each manager registers itself in its ancestor manager's
 * descendents list, and Update, Modified and renames cascade down that list. Update builds a
 * TPairing tree and frees descendant components whose ancestor counterpart is gone. It recreates
 * missing ancestor components by streaming them through a TWriter/TReader pair, and makes update
 * objects for the new subtrees. The root update object then applies the ancestor's changes. The
 * mode field blocks re-entry and is reset in finally, and each change is bracketed by the events
 * and the callback.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.Update
{
	public partial class TUpdateManager : IUpdateManager, IImplementation, IDisposable
	{
		/// <summary>
		/// Carries the constructor's ancestor-manager argument into GetManagerInstance.
		/// </summary>
		private struct ConstructorFrame
		{
			internal IUpdateManager AAncestorManager;
		}

		/// <summary>
		/// State for one Update: the pairing tree plus the stream, reader and writer, which are
		/// created only when an ancestor component must be copied.
		/// </summary>
		private struct UpdateFrame
		{
			internal TPairing Pairing;

			internal TStream Stream;

			internal TReader Reader;

			internal TWriter Writer;
		}

		/// <summary>
		/// Created in the constructor only when an ancestor is given.
		/// </summary>
		internal TUpdateObject rootUpdateObject;

		/// <summary>
		/// Managers whose ancestor manager is this one; each adds itself in its constructor and
		/// removes itself in Dispose.
		/// </summary>
		internal TList descendents;

		internal Component rootComponent;

		internal Component rootAncestor;

		internal TUpdateManager ancestorManager;

		internal TUpdateMode mode;

		/// <summary>
		/// Components put into updating state during one Update; NotifyUpdated calls Updated on
		/// them and empties the list.
		/// </summary>
		internal TList updatingComponents;

		internal TNotifyEvent onUpdating;

		internal TNotifyEvent onUpdate;

		internal IUpdateManagerCallback callback;

		protected internal bool Disposed_;

		internal void FilterUpdates()
		{
			// Nothing happens while another update or filter is running, or while either root has
			// state bit 8 set.
			if (mode == TUpdateMode.umNone && (rootComponent == null || ((int)TComponentHelper.get_ComponentState(rootComponent) & 8) == 0))
			{
				if (rootAncestor == null || ((int)TComponentHelper.get_ComponentState(rootAncestor) & 8) == 0)
				{
					// umFilter lasts only for CompareWithAncestor and is restored in finally even
					// if that call throws.
					mode = TUpdateMode.umFilter;
					try
					{
						if (rootUpdateObject != null)
						{
							rootUpdateObject.CompareWithAncestor();
						}
					}
					finally
					{
						mode = TUpdateMode.umNone;
					}
				}
			}
		}

		internal bool GetHasDescendents()
		{
			return descendents.Count > 0;
		}


		internal bool GetIsDescendent()
		{
			return rootAncestor != null;
		}


		internal void UpdateDescendents()
		{
			int last = descendents.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				(descendents[i] as TUpdateManager).Update();
			}
		}

		internal void SetChildAncestor(Component child)
		{
			TFilerAccess filer = new TFilerAccess(child);

			// Marks the child as ancestor-derived and recurses through GetChildren, so the whole
			// subtree is marked.
			filer.SetAncestor(true);
			filer.GetChildren(SetChildAncestor, rootComponent);
		}

		internal void AddUpdating(Component child)
		{
			// Skipped when state bit 64 is set; otherwise the component is recorded so that
			// NotifyUpdated can call Updated on it later.
			if (((int)TComponentHelper.get_ComponentState(child) & 64) == 0)
			{
				updatingComponents.Add(child);
				new TFilerAccess(child).Updating();
			}
		}

		internal Component GetAncestor()
		{
			return rootAncestor;
		}


		internal Component GetComponent()
		{
			return rootComponent;
		}


		internal object GetInstance()
		{
			return this;
		}

		object IImplementation.GetInstance()
		{
			return GetInstance();
		}

		internal void DoUpdating()
		{
			// The event handler runs before the callback; DoUpdated keeps the same order.
			if (onUpdating != null)
			{
				onUpdating(this);
			}
			if (callback != null)
			{
				callback.Updating(this);
			}
		}

		internal void DoUpdated()
		{
			if (onUpdate != null)
			{
				onUpdate(this);
			}
			if (callback != null)
			{
				callback.Updated(this);
			}
		}

		public TUpdateManager(Component AComponent, Component AAncestor, IUpdateManager AAncestorManager, [In] IUpdateManagerCallback ANotifier)
		{
			ConstructorFrame frame = default(ConstructorFrame);
			frame.AAncestorManager = AAncestorManager;
			descendents = new TList();
			ancestorManager = GetManagerInstance(ref frame, frame.AAncestorManager);
			if (ancestorManager != null)
			{
				// Registering here is what lets the ancestor cascade Update, Modified and renames
				// into this manager.
				ancestorManager.descendents.Add(this);
			}
			rootComponent = AComponent;
			rootAncestor = AAncestor;
			if (AAncestor != null)
			{
				// Revert relies on this object existing whenever rootAncestor is non-null.
				rootUpdateObject = new TUpdateObject(null, rootComponent, rootAncestor, null, true, true);
			}
			updatingComponents = new TList();
			callback = ANotifier;
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// Descendants are detached first, so that their own Dispose does not try to remove
				// them from the list freed below.
				int last = descendents.Count - 1;
				for (int i = 0; i <= last; i++)
				{
					(descendents[i] as TUpdateManager).ancestorManager = null;
				}
				descendents.Free();
				if (ancestorManager != null)
				{
					ancestorManager.descendents.Remove(this);
				}
				TObjectHelper.Free(rootUpdateObject);
				updatingComponents.Free();
				Disposed_ = true;
			}
		}

		public bool CanRevert(MarshalByRefObject Instance, MemberInfo PropInfo)
		{
			bool result = true;

			bool found;
			// Returns true only when a root update object exists and CanUpdateProp reports true
			// for this instance and property.
			if (rootUpdateObject != null && rootUpdateObject.CanUpdateProp(Instance, PropInfo, ref result))
			{
				found = true;
			}
			else
			{
				found = false;
			}

			return found;
		}

		public void Notification(MarshalByRefObject AComponent, TOperation Operation)
		{
			// Only removals of Component instances are forwarded, so the update-object tree stops
			// referring to them.
			if (Operation == TOperation.opRemove && rootUpdateObject != null && AComponent is Component)
			{
				rootUpdateObject.RemoveComponent(AComponent as Component);
			}
		}

		public void Modified()
		{
			// The filter runs first, then every descendant manager updates.
			FilterUpdates();
			UpdateDescendents();
		}

		public bool NameExists([In] string Name)
		{
			// True if FindComponent finds the name on this root or, recursively, on any
			// descendant's root; the loop stops at the first hit.
			Component component = TComponentHelper.FindComponent(rootComponent, Name);

			bool result = component != null;
			int last = descendents.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				if (result)
				{
					break;
				}
				result = (descendents[i] as TUpdateManager).NameExists(Name);
			}

			return result;
		}

		public void RenameComponent([In] string CurrentName, [In] string NewName)
		{
			Component component = TComponentHelper.FindComponent(rootComponent, CurrentName);

			// Only a component with state bit 32 set is renamed here; descendants are asked to
			// rename whether or not it was found.
			if (component != null && ((int)TComponentHelper.get_ComponentState(component) & 32) != 0)
			{
				DoUpdating();
				try
				{
					(Elrevia.Delphi.Units.System.GetClassHelper(component, typeof(TComponentHelper)) as IVclComponent).set_Name(NewName);
				}
				finally
				{
					DoUpdated();
				}
			}
			RenameDescendents(CurrentName, NewName);
		}

		public void RenameDescendents([In] string CurrentName, [In] string NewName)
		{
			int last = descendents.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				(descendents[i] as TUpdateManager).RenameComponent(CurrentName, NewName);
			}
		}

		public void Revert(MarshalByRefObject Instance, MemberInfo PropInfo)
		{
			// Update runs only when the update object reports that the property was reverted.
			if (rootAncestor != null && rootUpdateObject.Revert(Instance, PropInfo))
			{
				Update();
			}
		}

		public void Update()
		{
			UpdateFrame frame = default(UpdateFrame);

			if (mode == TUpdateMode.umNone && (rootComponent == null || ((int)TComponentHelper.get_ComponentState(rootComponent) & 8) == 0))
			{
				if (rootAncestor == null || ((int)TComponentHelper.get_ComponentState(rootAncestor) & 8) == 0)
				{
					mode = TUpdateMode.umUpdate;
					// Cleared at the start so that NotifyUpdated sees only components from this
					// run.
					updatingComponents.Clear();

					try
					{
						DoUpdating();
						try
						{
							if (rootAncestor != null)
							{
								// Component is set before Ancestor, so the descendant side is
								// enumerated first and the ancestor children are matched against
								// it by name.
								frame.Pairing = new TPairing(null);
								try
								{
									frame.Pairing.Component = rootComponent;
									frame.Pairing.Ancestor = rootAncestor;
									// Deletion runs before creation, and CreateUpdateObjects
									// depends on the New flags that CreateMissing sets.
									DeleteDeletedComponents(this, ref frame);
									CreateNewComponents(this, ref frame);
									CreateUpdateObjects(this, ref frame);
								}
								finally
								{
									frame.Pairing.Free();
								}
								rootUpdateObject.UpdateFromAncestor(this);
							}
							// Descendants update even when this manager has no ancestor.
							UpdateDescendents();
						}
						finally
						{
							DoUpdated();
						}
					}
					finally
					{
						// Mode is reset before NotifyUpdated, which can throw.
						mode = TUpdateMode.umNone;
						NotifyUpdated(this);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdating()
		{
			return onUpdating;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdating(TNotifyEvent Value)
		{
			onUpdating = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent OnUpdating
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adding stores the handler in the single field and replaces any handler already
				// there.
				set_OnUpdating(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removing clears the field only when it holds this same handler.
				if (get_OnUpdating() == value)
				{
					set_OnUpdating(null);
				}
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public TNotifyEvent get_OnUpdate()
		{
			return onUpdate;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void set_OnUpdate(TNotifyEvent Value)
		{
			onUpdate = Value;
		}

		[Browsable(false)]
		public event TNotifyEvent OnUpdate
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				set_OnUpdate(value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnUpdate() == value)
				{
					set_OnUpdate(null);
				}
			}
		}

		[Browsable(false)]
		public Component Component => rootComponent;

		[Browsable(false)]
		public Component Ancestor => rootAncestor;

		[Browsable(false)]
		public bool HasDescendents => GetHasDescendents();

		[Browsable(false)]
		public bool IsDescendent => GetIsDescendent();

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(ea Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		public static bool ClassNameIs(ea Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(ea Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		public static Type ClassInfo(ea Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		public static bool InheritsFrom(ea Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		public static MemberInfo MethodAddress(ea Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		public static string MethodName(ea Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TUpdateManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		private static TUpdateManager GetManagerInstance(
			[In] ref ConstructorFrame frame,
			IUpdateManager manager
		)
		{
			// Recovers the concrete manager through IImplementation.GetInstance; a null manager
			// gives null.
			if (manager != null)
				return (TUpdateManager)(frame.AAncestorManager as IImplementation).GetInstance();
			return null;
		}

		private static void EnsureFilers(
			[In] TUpdateManager manager,
			[In] ref UpdateFrame frame
		)
		{
			// The writer serializes an ancestor into the shared memory stream and the reader reads
			// it back into a new component. Reader root and owner are the descendant root; the
			// writer root is the ancestor root.
			if (frame.Stream == null)
			{
				frame.Stream = new TMemoryStream();
			}
			if (frame.Reader == null)
			{
				frame.Reader = new TReader(frame.Stream, 256);
				((TFiler)frame.Reader).Root = manager.rootComponent;
				frame.Reader.Owner = manager.rootComponent;
				// References opened here are ended by FreeFilers and resolved by FixupReferences
				// once every copy has been read.
				frame.Reader.BeginReferences();
			}
			if (frame.Writer == null)
			{
				frame.Writer = new TWriter(frame.Stream, 256);
				((TFiler)frame.Writer).Root = manager.rootAncestor;
			}
		}

		private static void FreeFilers([In] ref UpdateFrame frame)
		{
			if (frame.Reader != null)
			{
				frame.Reader.EndReferences();
			}
			TObjectHelper.Free(frame.Reader);
			TObjectHelper.Free(frame.Writer);
			TObjectHelper.Free(frame.Stream);
		}

		private static void FixupReferences([In] ref UpdateFrame frame)
		{
			if (frame.Reader != null)
			{
				frame.Reader.FixupReferences();
			}
		}

		private static Component CreateFromAncestor([In] ref UpdateFrame frame, [In] TUpdateManager manager, Component parent, Component ancestor)
		{
			EnsureFilers(manager, ref frame);
			// The stream is reused for each copy, so both positions restart at zero. The writer is
			// flushed so the bytes reach the stream before the reader is flushed and reads them.
			frame.Writer.Position = 0;
			manager.callback.WriteComponent(frame.Writer, ancestor);
			frame.Writer.FlushBuffer();
			frame.Reader.Position = 0;
			frame.Reader.FlushBuffer();
			frame.Reader.Parent = new TFilerAccess(parent).GetChildParent();
			manager.AddUpdating(parent);
			Component childOwner = new TFilerAccess(parent).GetChildOwner();
			// Owner fallback order: GetChildOwner, then the nearest parent component with state
			// bit 512, then the root component.
			if (childOwner == null)
			{
				for (childOwner = parent; childOwner != null; childOwner = (Elrevia.Delphi.Units.System.GetClassHelper(childOwner, typeof(TComponentHelper))
				as IVclComponent).GetParentComponent())
				{
					if (((int)TComponentHelper.get_ComponentState(childOwner) & 512) != 0)
					{
						break;
					}
				}
				if (childOwner == null)
				{
					childOwner = manager.rootComponent;
				}
			}
			Component component = null;
			if (manager.callback != null)
			{
				component = manager.callback.CreateComponent(TObjectHelper.ClassType(ancestor), childOwner);
			}
			// If the callback creates no component, a design component of the ancestor's class is
			// created instead.
			if (component == null)
			{
				component = Elrevia.Vcl.Classes.Unit.CreateDesignComponent(TObjectHelper.ClassType(ancestor), childOwner, false, false, false);
			}
			try
			{
				new TFilerAccess(component).SetAncestor(true);
				// The callback's class group is active only while reading and is restored in
				// finally.
				ClassReference OldActive = Elrevia.Vcl.Classes.Unit.ActivateClassGroup(manager.callback.GetActiveClassGroup());
				try
				{
					frame.Reader.ReadComponent(component);
				}
				finally
				{
					Elrevia.Vcl.Classes.Unit.ActivateClassGroup(OldActive);
				}
				new TFilerAccess(component).GetChildren(manager.SetChildAncestor, manager.rootComponent);
				manager.callback.RefuseChildren(component);
			}
			catch
			{
				TObjectHelper.Free(component);
				throw;
			}
			return component;
		}

		private static void CreateMissing([In] TUpdateManager manager, [In] ref UpdateFrame frame, Component parent, TPairing pairing)
		{
			if (pairing.Ancestor != null && pairing.Component == null)
			{
				// New is set before Component, so the child pairings that SetComponent builds
				// inherit New through AddChild.
				pairing.New = true;
				pairing.Component = CreateFromAncestor(ref frame, manager, parent, pairing.Ancestor);
			}
			int last = pairing.Children.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				// Recursion uses this pairing's component as the parent, including one created
				// just above.
				CreateMissing(manager, ref frame, pairing.Component, pairing.Children[i]);
			}
		}

		private static void CreateNewComponents([In] TUpdateManager manager, [In] ref UpdateFrame frame)
		{
			// The filers start null, so none are created when nothing is missing.
			frame.Stream = null;
			frame.Reader = null;
			frame.Writer = null;
			try
			{
				CreateMissing(manager, ref frame, manager.rootUpdateObject.FObject as Component, frame.Pairing);
				// Cross-references among the copied components are resolved only after every copy
				// has been read.
				FixupReferences(ref frame);
			}
			finally
			{
				FreeFilers(ref frame);
			}
		}

		private static void DeleteDeletedComponents([In] TUpdateManager manager, [In] ref UpdateFrame frame)
		{
			frame.Pairing.DeleteDeleted(manager, manager.callback);
		}

		private static void CreateUpdateObjects([In] TUpdateManager manager, [In] ref UpdateFrame frame)
		{
			frame.Pairing.CreateUpdateObjects(manager.rootUpdateObject);
		}

		private static void NotifyUpdated([In] TUpdateManager manager)
		{
			string text = "";

			// Components are visited in reverse order of recording, and an exception from one does
			// not stop the rest.
			for (int i = manager.updatingComponents.Count - 1; i >= 0; i--)
			{
				try
				{
					new TFilerAccess(manager.updatingComponents[i] as MarshalByRefObject).Updated();
				}
				catch (Exception ex)
				{
					if (Elrevia.Delphi.Units.System.CompareStr(text, "") != 0)
					{
						text = ex.Message;
					}
				}
			}
			manager.updatingComponents.Clear();
			if (Elrevia.Delphi.Units.System.CompareStr(text, "") != 0)
			{
				throw new Exception(text);
			}
		}
	}
}
