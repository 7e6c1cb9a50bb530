/*
 * Keeps one tree of sprigs for each open designer and feeds IDE design notifications into it.
 * DesignNotifier receives each IDesignNotification callback and passes it to the shared list
 * returned by Units.TreeIntf.RootSprigList(). That list stores a TRootSprig under the designer's
 * Root component. DesignerOpened creates the entry, the item callbacks update it, and
 * DesignerClosed removes and frees it, while SelectionChanged points the IDE structure view at the
 * root sprig's context. The file also holds small sprig subclasses, a tree node that detaches its
 * sprig when destroyed, a drag object that carries sprigs, a module group record and a COM-visible
 * options struct.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{

	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TRootSprigList : IDisposable
	{
		
		/// <summary>
		/// Maps each designer's Root component to the TRootSprig built for it. The list is created
		/// in the constructor and freed in Dispose.
		/// </summary>
		internal TBucketList buckets;
		
		/// <summary>
		/// Set once Dispose has run, so a second Dispose call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		
		public TRootSprigList()
		{

            this.buckets = new TBucketList(TBucketListSizes.bl16);
		}

		public virtual void Dispose()
		{

            if (!this.Disposed_)
			{
				// FreeAndNil takes its argument by reference as object, so the field is copied to
				// a local, freed there, and the nulled reference is written back.
				object b = this.buckets;

                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref b);
                this.buckets = b  as  TBucketList;
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Looks the sprig up by ADesigner.Root. It returns false with a null sprig when the
		/// designer is null or its root is not registered. The stored value is cast with as, so a
		/// value of another type would give true with a null ARootSprig.
		/// </summary>
		public bool FindRoot([In] IDesigner ADesigner, out TRootSprig ARootSprig)
		{
			bool b;
			object c = default(object);
			int d;

            if (!(ADesigner == null) && this.buckets.Find(ADesigner.Root, out c))
			{
				d = 1;
			}
			else
			{
				d = 0;
            }
			b = d != 0;
			// Cleared before the branch so the out value is null on every false path.
			ARootSprig = null;
			if (b)
			{
				ARootSprig = c  as  TRootSprig;
			}
            return b;
		}

		/// <summary>
		/// AGoingDormant is not read. A null designer or an unregistered root leaves the list
		/// unchanged.
		/// </summary>
		public void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
		{

            if (!(ADesigner == null))
			{
				System.ComponentModel.Component b = ADesigner.Root;
				object c;
                if (this.buckets.Find(b, out c))
				{
                    // The entry is removed before the sprig is unlinked and freed, so FindRoot can
                    // no longer return a sprig that is being torn down.
                    this.buckets.Remove(b);
					(c  as  TRootSprig).Designer = null;
					(c  as  TRootSprig).SprigDesigner = null;
					object d = c;

					// Only the local copy is nulled by FreeAndNil. Nothing else here still holds
					// the sprig, because its bucket entry is already gone.
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref d);
                    c = d;
				}
			}
		}

		/// <summary>
		/// AResurrecting is not read. A second open for a root that is already registered keeps the
		/// existing sprig and its Designer unchanged.
		/// </summary>
		public void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
		{

            if (!(ADesigner == null))
			{
				System.ComponentModel.Component b = ADesigner.Root;

                if (!this.buckets.Exists(b))
				{
					TRootSprig c;
					// The sprig class is chosen from the root component's runtime class, and the
					// new instance is built around that root before being given the designer and
					// stored.
					TRootSprig.RootSprigFactory d = Units.TreeIntf.FindBestRootSprigClass(TObjectHelper.ClassType(b));
                    c = d.CreateInstance(b)  as  TRootSprig;
                    c.Designer = ADesigner;
                    this.buckets.Add(b, c);
				}
			}
		}

		/// <summary>
		/// Forwards the deleted item to the root sprig. After that, if xm is set and xl is zero,
		/// xm.a is called with the same designer. Nothing happens for a designer with no registered
		/// root.
		/// </summary>
		public void ItemDeleted([In] IDesigner ADesigner, System.MarshalByRefObject AItem)
		{
			TRootSprig b;


			if (this.FindRoot(ADesigner, out b))
			{
				b.ItemDeleted(AItem);
				if (!(b.xm == null) && b.xl == 0)
				{
					b.xm.a(ADesigner);
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as ItemDeleted, but the root sprig's ItemInserted receives no
		/// item, so AItem is not used here.
		/// </summary>
		public void ItemInserted([In] IDesigner ADesigner, System.MarshalByRefObject AItem)
		{
			TRootSprig b;


			if (this.FindRoot(ADesigner, out b))
			{
				b.ItemInserted();
				if (!(b.xm == null) && b.xl == 0)
				{
					b.xm.a(ADesigner);
				}
			}
		}

		/// <summary>
		/// Calls the root sprig's ItemsModified with true, then applies the same xm/xl check as the
		/// item callbacks.
		/// </summary>
		public void ItemsModified([In] IDesigner ADesigner)
		{
			TRootSprig b;

			if (this.FindRoot(ADesigner, out b))
			{
				b.ItemsModified(true);
				if (!(b.xm == null) && b.xl == 0)
				{
					b.xm.a(ADesigner);
				}
			}
		}

		/// <summary>
		/// Free and the reflection-style members below all hand off to TObjectHelper.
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
		/// Class-level versions take the factory as Self instead of an instance, so they work
		/// without a list object.
		/// </summary>
		[TMethod(4u)]
		public static string ClassName(RootSprigListFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(RootSprigListFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(RootSprigListFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(RootSprigListFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(RootSprigListFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(RootSprigListFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(RootSprigListFactory Self, System.Reflection.MemberInfo ACode)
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

		/// <summary>
		/// Forces the TreeIntf unit's type initializer to run before this class is first used.
		/// </summary>
		static TRootSprigList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
		}

	}



	internal partial class CustomModuleGroup
	{
		/// <summary>
		/// Group number as passed to the constructor, read back through Group.
		/// </summary>
		internal int groupNumber;

        /// <summary>
        /// Returns the class name of the base class reference stored by the constructor.
        /// </summary>
        protected internal string GetBaseClassName()
        {
            string Result = TObjectHelper.ClassName(this.yb);
            return Result;
        }

        /// <summary>
        /// Stores the three arguments without checking them, so null class references pass straight
        /// through to the properties.
        /// </summary>
        public CustomModuleGroup(int AGroup, TBaseCustomModule.BaseCustomModuleFactory ACustomModuleClass, [TAliasType(typeof(ClassReference))] ClassReference ABaseClass)
		: base()
		{


            this.groupNumber = AGroup;
            this.ya = ACustomModuleClass;
            this.yb = ABaseClass;
		}

		[TAliasType(typeof(ClassReference))]
		[Browsable(false)]
		public ClassReference BaseClass
		{
			[return: TAliasType(typeof(ClassReference))]
			get
			{
				ClassReference Result = this.yb;
				return Result;
			}
		}

		[Browsable(false)]
		public string BaseClassName
		{
			get
			{
				string Result = this.GetBaseClassName();
				return Result;
			}
		}

		[Browsable(false)]
		public int Group
		{
			get
			{
				int Result = this.groupNumber;
				return Result;
			}
		}

		[Browsable(false)]
		public TBaseCustomModule.BaseCustomModuleFactory CustomModuleClass
		{
			get
			{
				TBaseCustomModule.BaseCustomModuleFactory Result = this.ya;
				return Result;
			}
		}

		public void Free()
		{

            TObjectHelper.Free(this);
        }

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(ModuleClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(ModuleClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ModuleClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(ModuleClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(ModuleClassRef Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ModuleClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(ModuleClassRef Self, System.Reflection.MemberInfo ACode)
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

		/// <summary>
		/// Makes sure the ComponentDesigner unit's type initializer runs before this class is first
		/// used.
		/// </summary>
		static CustomModuleGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ComponentDesigner).TypeHandle);
		}

	}



	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public class TEvRootActivatedEvent : TEvent
	{

		public void Add(TRootActivatedEvent AHandler)
		{

        }

		public int IndexOf(TRootActivatedEvent AHandler)
		{
            return 0;
		}

		public void Remove(TRootActivatedEvent AHandler)
		{

        }

		public void Send(object Sender, [In] ICustomModule CustomModule)
		{
			int i;

			i = base.List.Count - 1;
			if (i >= 0)
			{
				do
				{
					i--;
				}
				while(!(i == -1));
			}
        }

		static TEvRootActivatedEvent()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ComponentDesigner).TypeHandle);
        }

	}



	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	public class TEvComponentRenamedEvent : TEvent
	{

		public void Add(TComponentRenamedEvent AHandler)
		{

        }

		public int IndexOf(TComponentRenamedEvent AHandler)
		{
			int Result = 0;

            return Result;
		}

		public void Remove(TComponentRenamedEvent AHandler)
		{

        }

		public void Send(object Sender, [In] string CurName, [In] string NewName)
		{
			int i;

			i = base.List.Count - 1;
			if (i >= 0)
			{
				do
				{
					i--;
				}
				while(!(i == -1));
			}
        }

		static TEvComponentRenamedEvent()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ComponentDesigner).TypeHandle);
        }

	}


	internal partial class DesignNotifier : IDesignNotification
	{

		/// <summary>
		/// Each protected method forwards to the shared root sprig list. Each explicit interface
		/// member just calls its protected counterpart.
		/// </summary>
		protected internal void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant)
		{

            Units.TreeIntf.RootSprigList().DesignerClosed(ADesigner, AGoingDormant);
        }

		void IDesignNotification.DesignerClosed(IDesigner ADesigner, bool AGoingDormant)
		{
            this.DesignerClosed(ADesigner, AGoingDormant);
        }

		protected internal void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting)
		{

			// Only this callback calls EnsureInitialized before using RootSprigList(), so the tree
			// unit is set up before the first root sprig is created.
			Units.TreeIntf.EnsureInitialized();

            Units.TreeIntf.RootSprigList().DesignerOpened(ADesigner, AResurrecting);
        }

		void IDesignNotification.DesignerOpened(IDesigner ADesigner, bool AResurrecting)
		{
            this.DesignerOpened(ADesigner, AResurrecting);
        }

		protected internal void ItemDeleted([In] IDesigner ADesigner, System.MarshalByRefObject AItem)
		{

            Units.TreeIntf.RootSprigList().ItemDeleted(ADesigner, AItem);
        }

		void IDesignNotification.ItemDeleted(IDesigner ADesigner, System.MarshalByRefObject AItem)
		{
            this.ItemDeleted(ADesigner, AItem);
        }

		protected internal void ItemInserted([In] IDesigner ADesigner, System.MarshalByRefObject AItem)
		{

            Units.TreeIntf.RootSprigList().ItemInserted(ADesigner, AItem);
        }

		void IDesignNotification.ItemInserted(IDesigner ADesigner, System.MarshalByRefObject AItem)
		{
            this.ItemInserted(ADesigner, AItem);
        }

		protected internal void ItemsModified([In] IDesigner ADesigner)
		{

            Units.TreeIntf.RootSprigList().ItemsModified(ADesigner);
        }

		void IDesignNotification.ItemsModified(IDesigner ADesigner)
		{
            this.ItemsModified(ADesigner);
        }

		/// <summary>
		/// ASelection is not read. The structure view is updated only when both IDE services exist,
		/// the designer is not embedded, the list exists, and a root sprig is found.
		/// </summary>
		protected internal void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection)
		{
			Elrevia.Studio.ToolsAPI.IOTAService a;
			Elrevia.Studio.ToolsAPI.IOTAStructureView b;
            Elrevia.Studio.ToolsAPI.IOTAStructureContext c, d;
			TRootSprig e;

			a = ((Elrevia.Studio.ToolsAPI.IOTAService)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(IOTAService))));
			b = ((Elrevia.Studio.ToolsAPI.IOTAStructureView)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(IOTAStructureView))));
			// Convert.ToBoolean returns false for a null option value, so a missing
			// "InternalEmbeddedDesigner" option counts as not embedded and the update goes ahead.
			if((!(a == null)) && (!(b == null))&& (!(System.Convert.ToBoolean(a.EnvironmentOptions.GetOptionValue("InternalEmbeddedDesigner"))))&& (!(Units.TreeIntf.RootSprigList() == null)) && Units.TreeIntf.RootSprigList().FindRoot(ADesigner, out e))
			{
				d = e.StructureContextFor();
				c = b.GetStructureContext();
				// The context is replaced only when there is none yet or the current one is not
				// the same as the root sprig's. An identical context is left in place.
				if ( !(c != null)|| !c.SameContext(d))
				{
					b.SetStructureContext(d);
				}
			}
		}

		void IDesignNotification.SelectionChanged(IDesigner ADesigner, IDesignerSelections ASelection)
		{
            this.SelectionChanged(ADesigner, ASelection);
        }

		public void Free()
		{

            TObjectHelper.Free(this);
        }

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(DesignNotifierFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(DesignNotifierFactory Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(DesignNotifierFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(DesignNotifierFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(DesignNotifierFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(DesignNotifierFactory Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(DesignNotifierFactory Self, System.Reflection.MemberInfo ACode)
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

		static DesignNotifier()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
		}

	}

	/// <summary>
	/// The struct is exposed to COM with a fixed GUID. Each bool is marshaled as a 4-byte Win32
	/// BOOL, while the two grid sizes are plain 32-bit ints.
	/// </summary>
	[Guid("08109C87-AA71-4285-8FF6-C22BCF58B361")]
	[TUnitName("Elrevia.Vcl.Design.ComponentDesigner")]
	[ComVisible(true)]
	public struct TDesignerOptions
	{
		[MarshalAs(UnmanagedType.Bool)]
        public bool DisplayGrid;
		[MarshalAs(UnmanagedType.Bool)]
        public bool SnapToGrid;
		[MarshalAs(UnmanagedType.Bool)]
        public bool UseDesignerGuidelines;
        public int GridSizeX;
        public int GridSizeY;
		[MarshalAs(UnmanagedType.Bool)]
        public bool ShowComponentCaptions;
		[MarshalAs(UnmanagedType.Bool)]
        public bool ShowDesignerHints;
		[MarshalAs(UnmanagedType.Bool)]
        public bool DFMFormat;
		[MarshalAs(UnmanagedType.Bool)]
        public bool ShowNonVisualComponents;
		[MarshalAs(UnmanagedType.Bool)]
		public bool ShowExtendedControlHints;


		static TDesignerOptions()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.ComponentDesigner).TypeHandle);
		}

	}


	/// <summary>
	/// Reports Ghosted as false for every instance. Subclasses inherit this unless they override
	/// it.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public class TAbstractSprig : TSprig
	{

		public override bool Ghosted()
		{

			bool Result = false;

            return Result;
		}

		static TAbstractSprig()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
		}

		/// <summary>
		/// The item is passed unchanged to TSprig, and the parameterless constructor does no setup
		/// of its own.
		/// </summary>
		public TAbstractSprig(System.MarshalByRefObject AItem)
		: base(AItem)
		{

        }

		public TAbstractSprig()
		{

		}
	}


	/// <summary>
	/// Reports Transient as true and inherits Ghosted as false from TAbstractSprig.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public class TTransientSprig : TAbstractSprig
	{

		public override bool Transient()
		{

			bool Result = true;

			return Result;
		}

		static TTransientSprig()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
        }

		public TTransientSprig(System.MarshalByRefObject AItem) : base(AItem)
		{

        }

		public TTransientSprig()
		{

		}
	}


	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public class TAbstractCollectionSprig : TAbstractSprig
	{

		public TAbstractCollectionSprig(System.MarshalByRefObject AItem)
		: base(AItem)
		{
			// Only the item constructor sets ImageIndex to 1. The parameterless constructor keeps
			// whatever index the base gives.
			base.ImageIndex = 1;
        }

		static TAbstractCollectionSprig()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
        }

		public TAbstractCollectionSprig()
		{

		}

	}


	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public class TTransientCollectionSprig : TTransientSprig
	{

		public TTransientCollectionSprig(System.MarshalByRefObject AItem)
		: base(AItem)
		{
			// Same image index rule as TAbstractCollectionSprig, applied to the transient branch
			// of the hierarchy.
			base.ImageIndex = 1;
        }

		static TTransientCollectionSprig()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
        }

		public TTransientCollectionSprig()
		{

		}

	}


	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public class TSprigTreeNode : TTreeNode
	{

		/// <summary>
		/// Before the base destroy, a non-null Data is cast to TSprig and told to clear its tree
		/// node, so the sprig drops its link to this node. The Disposed_ flag makes repeat calls do
		/// nothing.
		/// </summary>
		public override void Destroy()
		{

            if (!this.Disposed_)
			{
				if (!(base.Data == null))
				{
					(base.Data  as  TSprig).ClearTreeNode(true, false);
				}
                base.Destroy();
				this.Disposed_ = true;
			}
		}

		static TSprigTreeNode()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
        }

		public TSprigTreeNode(TTreeNodes AOwner) : base(AOwner)
		{

        }
	}


	[TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public class TDragSprigs : TDragControlObject, IDisposable
	{
		
		/// <summary>
		/// Sprigs in the order Add received them. The list is created in the constructor and freed
		/// in Dispose.
		/// </summary>
		internal TList items;
		
		protected internal bool Disposed_;

		/// <summary>
		/// Indexes the list directly and casts with as, so an entry that is not a TSprig comes back
		/// as null.
		/// </summary>
		internal TSprig GetSprig(int b)
		{
			TSprig Result = items.get_Items(b)  as  TSprig;



			return Result;
		}

		public TDragSprigs(TControl AControl) : base(AControl)
		{

			// Created after the base constructor has taken the dragged control.
			this.items = new TList();
		}

		public virtual void Dispose()
		{

            // Guarded so that only the first Dispose frees the list.
            if (!this.Disposed_)
            {
                this.items.Free();
                this.Disposed_ = true;
			}
		}

		public void Add(TSprig ASprig)
		{

            this.items.Add(ASprig);
        }

		/// <summary>
		/// Reports how many sprigs have been added, which is the valid index range 0 to Count minus
		/// 1 for the Sprigs indexer.
		/// </summary>
		public int Count()
		{
			int Result = this.items.Count;



			return Result;
		}
		/// <summary>
		/// This read-only indexer is exposed under the name Sprigs and goes through GetSprig.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Sprigs")]
		[Browsable(false)]
		public TSprig this[int Index]
		{
			get
			{
				TSprig Result = this.GetSprig(Index);
				return Result;
			}
		}

		/// <summary>
		/// Makes sure the TreeIntf unit's type initializer runs before this class is first used.
		/// </summary>
		static TDragSprigs()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TreeIntf).TypeHandle);
        }
	}
}
