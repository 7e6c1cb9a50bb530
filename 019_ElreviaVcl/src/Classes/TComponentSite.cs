/*
 * Gives a component a System.ComponentModel site. The ISite members read fields held on this
 * object, while the component list is changed through TComponentHelper with the sited instance as
 * parent and is read back from FComponentList. The nested TInstance is a class reference whose
 * Create builds a site from an instance and an owner. The static members forward Delphi-style
 * class queries to TObjectHelper. The static constructor forces Unit's class constructor to run
 * before any member of this type is used.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using System.ComponentModel;
namespace Elrevia.Vcl.Classes
{
	/// <summary>
	/// CLR/C# implementation of Delphi Classes.TComponentSite.
	/// </summary>
	public partial class TComponentSite : global::System.ComponentModel.ISite, global::System.IServiceProvider
	{
		public global::System.ComponentModel.IContainer Container
		{
			get
			{
				// Yields the owner's site only when an owner is set and its Site also implements
				// IContainer. A missing owner, or a site of any other kind, gives null rather than
				// an exception.
				return ((this.FComponentOwner != null && this.FComponentOwner.Site is global::System.ComponentModel.IContainer)) ? (this.FComponentOwner.Site as global::System.ComponentModel.IContainer) : null;
			}
		}
		
		public global::System.ComponentModel.IComponent Component
		{
			get
			{
				return this.FComponentInstance;
			}
		}
		
		public bool DesignMode
		{
			get
			{
				return this.FComponentDesigned;
			}
		}
		
		public string Name { get { return FComponentName; } set { FComponentName = value; } }
		
		/// <summary>
		/// Returns null for every service type, so a caller asking this site for a service gets
		/// nothing back.
		/// </summary>
		public object GetService(global::System.Type serviceType)
		{
			return null;
		}
		
		#region global::System.IServiceProvider Members
		/// <summary>
		/// The explicit IServiceProvider member forwards to the public GetService, so both routes
		/// give the same answer.
		/// </summary>
		object global::System.IServiceProvider.GetService(global::System.Type serviceType)
		{
			return this.GetService(serviceType);
		}
		#endregion
		
		protected internal void Add(global::System.ComponentModel.IComponent Component)
		{
			// Both arguments are narrowed with as, so an IComponent that is not a Component
			// reaches InsertComponent as null.
			TComponentHelper.InsertComponent(this.FComponentInstance as global::System.ComponentModel.Component, Component as global::System.ComponentModel.Component);
		}
		
		protected internal void Add(global::System.ComponentModel.IComponent Component, string Name)
		{
			global::System.ComponentModel.Component lComponent = Component as global::System.ComponentModel.Component;
			// The name is set before insertion, so the component already carries it when it joins
			// the owner's list.
			TComponentHelper.set_Name(lComponent, Name);
			this.Add(Component);
		}
		
		protected internal void Remove(global::System.ComponentModel.IComponent Component)
		{
			TComponentHelper.RemoveComponent(this.FComponentInstance as global::System.ComponentModel.Component, Component as global::System.ComponentModel.Component);
		}
		
		protected internal global::System.ComponentModel.ComponentCollection Get_Components()
		{
			// Copies FComponentList into a new array sized to its count. An entry that is not an
			// IComponent becomes null, and an empty list gives an empty collection.
			global::System.ComponentModel.IComponent[] lComponents = new global::System.ComponentModel.IComponent[this.FComponentList.Count];
			for (int i = 0; i <= this.FComponentList.Count - 1; i++)
				lComponents[i] = this.FComponentList[i] as global::System.ComponentModel.IComponent;
			
			return new global::System.ComponentModel.ComponentCollection(lComponents);
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[global::System.Runtime.InteropServices.ComVisible(false), global::System.CLSCompliant(false)]
		public partial class TInstance : Elrevia.Delphi.ClassReference
		{
			public TInstance()
			{
				FInstanceTypeHandle = typeof(TComponentSite).TypeHandle;
			}
			
			static TInstance()
			{
				// Builds the single shared reference, then runs TComponentSite's static
				// constructor so its setup is done before the reference is used.
				FInstance = new TInstance();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComponentSite).TypeHandle);
			}
			
			public virtual object Create(global::System.ComponentModel.Component AInstance, global::System.ComponentModel.Component AOwner)
			{
				return new TComponentSite(AInstance, AOwner);
			}
			
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(TComponentSite.TInstance Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(TComponentSite.TInstance Self, global::System.String Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TComponentSite.TInstance Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		public static global::System.Type ClassInfo(TComponentSite.TInstance Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(TComponentSite.TInstance Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static global::System.Reflection.MemberInfo MethodAddress(TComponentSite.TInstance Self, global::System.String AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static global::System.String MethodName(TComponentSite.TInstance Self, global::System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress(global::System.String AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TComponentSite()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
	}
}
