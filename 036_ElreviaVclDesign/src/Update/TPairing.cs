/*
 * Pairs each descendant component with the same-named ancestor component in a tree, so the update
 * manager can find components that exist on only one side. Assigning Component or Ancestor stores
 * the value and may make it the root for that side. It then has Children enumerate that value's
 * children and pair them by name. A root assigned at one level is pushed down through every
 * existing child. After pairing, DeleteDeleted frees descendant components that have no ancestor,
 * and CreateUpdateObjects builds update objects only along branches flagged as new.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;

namespace Elrevia.Vcl.Design.Update
{
	internal partial class TPairing : IDisposable
	{
		/// <summary>
		/// Descendant-side component; null while the ancestor side has a child that no descendant
		/// child matched by name.
		/// </summary>
		internal Component component;

		/// <summary>
		/// Ancestor-side component; null for a descendant component with no same-named ancestor
		/// child.
		/// </summary>
		internal Component ancestor;

		/// <summary>
		/// Root passed to GetChildren when enumerating the descendant side; copied from the owning
		/// pairing or replaced by SetComponent.
		/// </summary>
		internal Component componentRoot;

		internal Component ancestorRoot;

		/// <summary>
		/// Child pairings for the children of Component and Ancestor; owned here and freed by
		/// Dispose.
		/// </summary>
		internal TPairings children;

		/// <summary>
		/// List holding this pairing; null for the top pairing that TUpdateManager.Update builds.
		/// </summary>
		internal TPairings parent;

		internal bool isNew;

		protected internal bool Disposed_;

		internal void SetAncestor(Component value)
		{
			ancestor = value;
			// The ancestor becomes the ancestor root when none is known yet, or when either it or
			// the paired component has state bit 512 set, so its children are enumerated against
			// it.
			if (ancestorRoot == null || ((int)TComponentHelper.get_ComponentState(value) & 512) != 0 || (component != null && ((int)TComponentHelper.get_ComponentState(component) & 512) != 0))
			{
				AncestorRoot = value;
			}
			// If Component is already set, the ancestor children enumerated here are matched by
			// name against the descendant pairings already in Children.
			Children.AddChildren(value, AncestorRoot, true);
		}

		internal void SetComponent(Component value)
		{
			component = value;
			// Unlike SetAncestor, only the new component's own state bit 512 is tested here.
			if (componentRoot == null || ((int)TComponentHelper.get_ComponentState(value) & 512) != 0)
			{
				ComponentRoot = value;
			}
			Children.AddChildren(value, ComponentRoot, false);
		}

		internal void SetAncestorRoot(Component value)
		{
			ancestorRoot = value;

			// Each child's setter recurses into its own children, so the new root reaches the
			// whole subtree.
			int last = Children.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				Children[i].AncestorRoot = value;
			}
		}

		internal void SetComponentRoot(Component value)
		{
			componentRoot = value;

			int last = Children.Count - 1;
			for (int i = 0; i <= last; i++)
			{
				Children[i].ComponentRoot = value;
			}
		}

		internal void SetNew(bool value)
		{
			isNew = value;

			// SetHasNew on the parent list walks up every enclosing list, so CreateUpdateObjects
			// will descend into this branch.
			if (value && Parent != null)
			{
				Parent.HasNew = true;
			}
		}

		public TPairing(TPairings AParent)
		{
			parent = AParent;
			children = new TPairings(this);
			if (parent != null && parent.owner != null)
			{
				// The fields are copied directly, without the setters, because the new Children
				// list is still empty and has nothing to propagate to.
				componentRoot = parent.owner.componentRoot;
				ancestorRoot = parent.owner.ancestorRoot;
			}
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Children.Free();
				Disposed_ = true;
			}
		}

		public void DeleteDeleted([In] IUpdateManager UpdateManager, [In] IUpdateManagerCallback Callback)
		{
			// A descendant component with no ancestor counterpart is reported to the callback,
			// then freed, and its child pairings are dropped without recursing.
			if (Ancestor == null)
			{
				Callback.Deleting(UpdateManager, Component);
				TObjectHelper.Free(Component);
				component = null;
				Children.Clear();
			}
			else
			{
				// Paired components are kept and their children are checked recursively.
				int last = Children.Count - 1;
				for (int i = 0; i <= last; i++)
				{
					Children[i].DeleteDeleted(UpdateManager, Callback);
				}
			}
		}

		public void CreateUpdateObjects(TUpdateObject ParentObject)
		{
			TUpdateObject updateObject = null;

			// A new pairing gets its own update object; the last argument is state bit 512 of
			// Component.
			if (New)
			{
				updateObject = new TUpdateObject(ParentObject, Component, Ancestor, null, true, ((int)TComponentHelper.get_ComponentState(Component) & 512) != 0);
			}
			else if (Children.HasNew)
			{
				// For an existing component with new children, the update object already under
				// ParentObject is reused as the parent for the children.
				updateObject = ParentObject.FindUpdateObject(Component);
			}
			// Branches with no new pairing are skipped entirely, so updateObject is never passed
			// down while null without a reason.
			if (Children.HasNew)
			{
				int last = Children.Count - 1;
				for (int i = 0; i <= last; i++)
				{
					Children[i].CreateUpdateObjects(updateObject);
				}
			}
		}

		[Browsable(false)]
		public Component Ancestor
		{
			get
			{
				return ancestor;
			}
			set
			{
				SetAncestor(value);
			}
		}

		[Browsable(false)]
		public Component AncestorRoot
		{
			get
			{
				return ancestorRoot;
			}
			set
			{
				SetAncestorRoot(value);
			}
		}

		[Browsable(false)]
		public TPairings Children
		{
			get
			{
				return children;
			}
		}

		[Browsable(false)]
		public Component Component
		{
			get
			{
				return component;
			}
			set
			{
				SetComponent(value);
			}
		}

		[Browsable(false)]
		public Component ComponentRoot
		{
			get
			{
				return componentRoot;
			}
			set
			{
				SetComponentRoot(value);
			}
		}

		[Browsable(false)]
		public bool New
		{
			get
			{
				return isNew;
			}
			set
			{
				SetNew(value);
			}
		}

		[Browsable(false)]
		public TPairings Parent
		{
			get
			{
				return parent;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(eb Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		public static bool ClassNameIs(eb Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[return: TAliasType(typeof(TClass))]
		public static ClassReference ClassParent(eb Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		public static Type ClassInfo(eb Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		public static bool InheritsFrom(eb Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		public static MemberInfo MethodAddress(eb Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		public static string MethodName(eb Self, MemberInfo ACode)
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

		/// <summary>
		/// Runs the class constructor of Unit before this type is first used.
		/// </summary>
		static TPairing()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
