/*
 * Builds a factory object for each design-time class, so that a class can be passed around as a
 * value and asked to construct instances of itself. Each factory records the runtime type handle
 * of the class it builds. Where that class derives from another class with a factory, the factory
 * also stores a link to the parent class's factory, so the chain of factories follows the
 * inheritance chain. Each factory's static constructor stores the singleton in Instance and then
 * forces the built class's static constructor to run. Create overloads forward their arguments to
 * the matching constructor and return the new object as object; overrides let a caller holding a
 * parent factory build the derived class.
 */
namespace Elrevia.Vcl.Design {
	  using System;
	  using System.Collections;
	  using System.Reflection;
	  using System.ComponentModel;
	  using System.Runtime.InteropServices;
	  using System.Windows.Forms;
	  using Elrevia.Delphi;
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public partial class TDesignerSelections : IDesignerSelections, System.IDisposable {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class DesignerSelectionsFactory : ClassReference {
			
			/// <summary>
			/// This is a root factory: it derives straight from ClassReference, so it sets only
			/// FInstanceTypeHandle and assigns no FClassParent, unlike the factories that link to a
			/// parent. The handle comes from typeof, so it names TDesignerSelections exactly even
			/// when the factory is reached through a ClassReference variable.
			/// </summary>
			public DesignerSelectionsFactory() : base() {
				FInstanceTypeHandle=typeof(TDesignerSelections).TypeHandle;
			}
			
			/// <summary>
			/// Runs once, when the runtime first initialises this factory class. The new factory is
			/// fully constructed before it is assigned to Instance, so Instance does not yet hold
			/// it while its own constructor runs. RunClassConstructor then makes sure
			/// TDesignerSelections has finished its static initialisation before the factory is
			/// used. Every factory below repeats this two-step pattern.
			/// </summary>
			static DesignerSelectionsFactory() {
				Instance = new TDesignerSelections.DesignerSelectionsFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDesignerSelections).TypeHandle);
			}
			
			/// <summary>
			/// The result is typed object, so callers cast it to TDesignerSelections or
			/// IDesignerSelections themselves.
			/// </summary>
			public virtual object Create() {
				object result = new TDesignerSelections();
				return result;
			}
			
			/// <summary>
			/// Passes Selections and Flags unchanged to the copying constructor, which decides how
			/// Flags shapes the copy. Flags carries a declared default of default(ov) through
			/// DefaultParameterValue.
			/// </summary>
			public virtual object CreateCopy([In]IDesignerSelections Selections, [In, DefaultParameterValue(default(ov))]ov Flags) {
				object result = new TDesignerSelections(Selections, Flags);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TStringProperty : TPropertyEditor {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class StringPropertyFactory : TPropertyEditor.PropertyEditorFactoryBase {
			
			/// <summary>
			/// FClassParent points at the PropertyEditorFactoryBase singleton, so walking
			/// FClassParent from here reaches the base editor factory. The link takes whatever
			/// PropertyEditorFactoryBase.Instance holds at the moment this constructor runs.
			/// </summary>
			public StringPropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TStringProperty).TypeHandle;
				FClassParent=TPropertyEditor.PropertyEditorFactoryBase.Instance;
			}
			
			/// <summary>
			/// RunClassConstructor runs a type's static initialiser at most once, so calling it
			/// here never runs TStringProperty's initialiser a second time.
			/// </summary>
			static StringPropertyFactory() {
				Instance = new TStringProperty.StringPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStringProperty).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the (IDesigner, int) Create inherited from PropertyEditorFactoryBase. A
			/// caller holding this factory through the base factory type therefore gets a
			/// TStringProperty. APropCount is passed through without any check in this method.
			/// </summary>
			public override object Create([In]IDesigner ADesigner, int APropCount) {
				object result = new TStringProperty(ADesigner, APropCount);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TSetProperty : TOrdinalProperty {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class SetPropertyFactory : TOrdinalProperty.OrdinalPropertyFactory {
			
			/// <summary>
			/// The parent link goes to the ordinal property factory rather than to
			/// PropertyEditorFactoryBase, because TSetProperty derives from TOrdinalProperty rather
			/// than directly from TPropertyEditor.
			/// </summary>
			public SetPropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TSetProperty).TypeHandle;
				FClassParent=TOrdinalProperty.OrdinalPropertyFactory.Instance;
			}
			
			static SetPropertyFactory() {
				Instance = new TSetProperty.SetPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSetProperty).TypeHandle);
			}
			
			/// <summary>
			/// Has the same signature as the other property-editor Create overrides, so set editors
			/// are built through the contract inherited from the ordinal factory.
			/// </summary>
			public override object Create([In]IDesigner ADesigner, int APropCount) {
				object result = new TSetProperty(ADesigner, APropCount);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TSetElementProperty : TNestedProperty {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class SetElementPropertyFactory : TNestedProperty.NestedPropertyFactory {
			
			/// <summary>
			/// Set element editors hang off the nested property factory, because
			/// TSetElementProperty derives from TNestedProperty.
			/// </summary>
			public SetElementPropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TSetElementProperty).TypeHandle;
				FClassParent=TNestedProperty.NestedPropertyFactory.Instance;
			}
			
			static SetElementPropertyFactory() {
				Instance = new TSetElementProperty.SetElementPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSetElementProperty).TypeHandle);
			}
			
			/// <summary>
			/// Builds an editor for one element of a parent editor, passing Parent, AElement and
			/// ABit straight to the constructor. protected internal limits callers to this assembly
			/// and to derived factories. Because this overrides an inherited virtual Create with
			/// the same signature, a NestedPropertyFactory reference pointing here produces a
			/// TSetElementProperty.
			/// </summary>
			protected internal override object Create(TPropertyEditor Parent, int AElement, int ABit) {
				object result = new TSetElementProperty(Parent, AElement, ABit);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TNestedProperty : TPropertyEditor {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class NestedPropertyFactory : TPropertyEditor.PropertyEditorFactoryBase {
			
			/// <summary>
			/// This nested editor factory is itself the parent link for the set element factory and
			/// the NestedPropertyItem factory in this file.
			/// </summary>
			public NestedPropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TNestedProperty).TypeHandle;
				FClassParent=TPropertyEditor.PropertyEditorFactoryBase.Instance;
			}
			
			static NestedPropertyFactory() {
				Instance = new TNestedProperty.NestedPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNestedProperty).TypeHandle);
			}
			
			/// <summary>
			/// Overrides a one-argument Create that takes the parent editor.
			/// NestedPropertyItemFactory overrides it again, so which class comes back depends on
			/// which factory instance receives the call.
			/// </summary>
			public override object Create(TPropertyEditor Parent) {
				object result = new TNestedProperty(Parent);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TClassProperty : TPropertyEditor {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ClassPropertyFactory : TPropertyEditor.PropertyEditorFactoryBase {
			
			/// <summary>
			/// TClassProperty derives from TPropertyEditor directly, so its parent link goes to the
			/// base editor factory.
			/// </summary>
			public ClassPropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TClassProperty).TypeHandle;
				FClassParent=TPropertyEditor.PropertyEditorFactoryBase.Instance;
			}
			
			static ClassPropertyFactory() {
				Instance = new TClassProperty.ClassPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TClassProperty).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new TClassProperty for ADesigner and APropCount, typed as object.
			/// </summary>
			public override object Create([In]IDesigner ADesigner, int APropCount) {
				object result = new TClassProperty(ADesigner, APropCount);
				return result;
			}
			
		}
		
	}
	
	#pragma warning disable 112, 114, 169, 649, 1591

	internal partial class DesignObject : IDesignObject, IDesignPersistent {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class DesignObjectFactory : ClassReference {
			
			/// <summary>
			/// The factory is nested as protected internal, so only this assembly and classes
			/// derived from DesignObject can name it. It is a root factory with no FClassParent
			/// assignment.
			/// </summary>
			public DesignObjectFactory() : base() {
				FInstanceTypeHandle=typeof(DesignObject).TypeHandle;
			}
			
			static DesignObjectFactory() {
				Instance = new DesignObject.DesignObjectFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignObject).TypeHandle);
			}
			
			/// <summary>
			/// Wraps APersistent, typed as MarshalByRefObject, in a new DesignObject. This method
			/// does not check for a null argument before it reaches the constructor.
			/// </summary>
			public virtual object Create(System.MarshalByRefObject APersistent) {
				object result = new DesignObject(APersistent);
				return result;
			}
			
		}
		
	}
	
	#pragma warning restore 112, 114, 169, 649, 1591

	internal partial class DesignClass : IClass {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class DesignClassFactory : ClassReference {
			
			/// <summary>
			/// Root factory for DesignClass, the IClass implementation in this file.
			/// </summary>
			public DesignClassFactory() : base() {
				FInstanceTypeHandle=typeof(DesignClass).TypeHandle;
			}
			
			static DesignClassFactory() {
				Instance = new DesignClass.DesignClassFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignClass).TypeHandle);
			}
			
			/// <summary>
			/// AClass is typed as ClassReference, so any factory from this file is an acceptable
			/// argument, since every one of them derives from ClassReference directly or through a
			/// parent factory.
			/// </summary>
			public virtual object Create([TAliasType(typeof(ClassReference))]ClassReference AClass) {
				object result = new DesignClass(AClass);
				return result;
			}
			
		}
		
	}
	
	internal partial class PropInfoList {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class PropInfoListFactory : ClassReference {
			
			/// <summary>
			/// Root factory that offers three construction shapes for PropInfoList.
			/// </summary>
			public PropInfoListFactory() : base() {
				FInstanceTypeHandle=typeof(PropInfoList).TypeHandle;
			}
			
			static PropInfoListFactory() {
				Instance = new PropInfoList.PropInfoListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PropInfoList).TypeHandle);
			}
			
			/// <summary>
			/// Inside this method the parameter named Instance hides the factory's static Instance
			/// member. Any use of Instance here means the MarshalByRefObject argument, not the
			/// singleton. Filter is passed through unchanged.
			/// </summary>
			public virtual object Create(System.MarshalByRefObject Instance, TTypeKinds Filter) {
				object result = new PropInfoList(Instance, Filter);
				return result;
			}
			
			/// <summary>
			/// This is the only one-argument overload, so any single-argument call, including a
			/// null literal, resolves here and builds a list from an existing PropInfoList.
			/// </summary>
			public virtual object Create(PropInfoList APropInfoList) {
				object result = new PropInfoList(APropInfoList);
				return result;
			}
			
			/// <summary>
			/// Builds a list with no source object or filter.
			/// </summary>
			public virtual object Create() {
				object result = new PropInfoList();
				return result;
			}
			
		}
		
	}
	
	internal partial class ObjectHolder {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class ObjectHolderFactory : ClassReference {
			
			/// <summary>
			/// Root factory for ObjectHolder, with no parent link.
			/// </summary>
			public ObjectHolderFactory() : base() {
				FInstanceTypeHandle=typeof(ObjectHolder).TypeHandle;
			}
			
			static ObjectHolderFactory() {
				Instance = new ObjectHolder.ObjectHolderFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ObjectHolder).TypeHandle);
			}
			
			/// <summary>
			/// Only a parameterless Create exists, so every ObjectHolder built through this factory
			/// comes from the default constructor.
			/// </summary>
			public virtual object Create() {
				object result = new ObjectHolder();
				return result;
			}
			
		}
		
	}
	
	internal partial class ObjectStack {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class ObjectStackFactory : ClassReference {
			
			/// <summary>
			/// Root factory for ObjectStack; it follows the same pattern as the holder factory
			/// above.
			/// </summary>
			public ObjectStackFactory() : base() {
				FInstanceTypeHandle=typeof(ObjectStack).TypeHandle;
			}
			
			static ObjectStackFactory() {
				Instance = new ObjectStack.ObjectStackFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ObjectStack).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new ObjectStack built by its parameterless constructor, typed as object.
			/// </summary>
			public virtual object Create() {
				object result = new ObjectStack();
				return result;
			}
			
		}
		
	}
	
	internal partial class TypeKindFilter : System.IComparable {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class TypeKindFilterFactory : ClassReference {
			
			/// <summary>
			/// Root factory for TypeKindFilter, which implements IComparable.
			/// </summary>
			public TypeKindFilterFactory() : base() {
				FInstanceTypeHandle=typeof(TypeKindFilter).TypeHandle;
			}
			
			static TypeKindFilterFactory() {
				Instance = new TypeKindFilter.TypeKindFilterFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypeKindFilter).TypeHandle);
			}
			
			/// <summary>
			/// Pairs a System.Type with a TTypeKinds filter and passes both to the constructor as
			/// given.
			/// </summary>
			public virtual object Create(System.Type AClassInfo, TTypeKinds AFilters) {
				object result = new TypeKindFilter(AClassInfo, AFilters);
				return result;
			}
			
		}
		
	}
	
	internal partial class DesignHashtable : System.Collections.Hashtable {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class DesignHashtableFactory : ClassReference {
			
			/// <summary>
			/// Root factory for DesignHashtable, a Hashtable subclass. The overloads below cover
			/// constructor shapes that take a capacity, a load factor, a hash code provider and
			/// comparer pair, or a source dictionary, in various combinations.
			/// </summary>
			public DesignHashtableFactory() : base() {
				FInstanceTypeHandle=typeof(DesignHashtable).TypeHandle;
			}
			
			static DesignHashtableFactory() {
				Instance = new DesignHashtable.DesignHashtableFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignHashtable).TypeHandle);
			}
			
			/// <summary>
			/// The default capacity and load factor are whatever the parameterless DesignHashtable
			/// constructor chooses.
			/// </summary>
			public virtual object Create() {
				object result = new DesignHashtable();
				return result;
			}
			
			/// <summary>
			/// capacity goes through unchanged; this method itself performs no range check.
			/// </summary>
			public virtual object Create(int capacity) {
				object result = new DesignHashtable(capacity);
				return result;
			}
			
			/// <summary>
			/// Passes capacity and loadFactor through together, with no adjustment in between.
			/// </summary>
			public virtual object Create(int capacity, float loadFactor) {
				object result = new DesignHashtable(capacity, loadFactor);
				return result;
			}
			
			/// <summary>
			/// The fullest sizing form: explicit capacity and load factor, plus the provider and
			/// comparer pair that together define how keys are hashed and compared for equality.
			/// </summary>
			public virtual object Create(int capacity, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) {
				object result = new DesignHashtable(capacity, loadFactor, hcp, comparer);
				return result;
			}
			
			/// <summary>
			/// Supplies the hashing and equality pair without any sizing values.
			/// </summary>
			public virtual object Create(System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) {
				object result = new DesignHashtable(hcp, comparer);
				return result;
			}
			
			/// <summary>
			/// Combines an initial capacity with the provider and comparer pair.
			/// </summary>
			public virtual object Create(int capacity, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) {
				object result = new DesignHashtable(capacity, hcp, comparer);
				return result;
			}
			
			/// <summary>
			/// Builds the table from source dictionary d.
			/// </summary>
			public virtual object Create(System.Collections.IDictionary d) {
				object result = new DesignHashtable(d);
				return result;
			}
			
			/// <summary>
			/// Builds from source dictionary d with an explicit load factor.
			/// </summary>
			public virtual object Create(System.Collections.IDictionary d, float loadFactor) {
				object result = new DesignHashtable(d, loadFactor);
				return result;
			}
			
			/// <summary>
			/// Builds from source dictionary d with a custom provider and comparer pair.
			/// </summary>
			public virtual object Create(System.Collections.IDictionary d, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) {
				object result = new DesignHashtable(d, hcp, comparer);
				return result;
			}
			
			/// <summary>
			/// The widest overload: a source dictionary plus load factor, provider and comparer,
			/// each forwarded in the same order.
			/// </summary>
			public virtual object Create(System.Collections.IDictionary d, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) {
				object result = new DesignHashtable(d, loadFactor, hcp, comparer);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TMethodProperty : TPropertyEditor, IMethodProperty {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class MethodPropertyFactory : TPropertyEditor.PropertyEditorFactoryBase {
			
			/// <summary>
			/// TMethodProperty also implements IMethodProperty, but its factory links only to the
			/// base editor factory.
			/// </summary>
			public MethodPropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TMethodProperty).TypeHandle;
				FClassParent=TPropertyEditor.PropertyEditorFactoryBase.Instance;
			}
			
			static MethodPropertyFactory() {
				Instance = new TMethodProperty.MethodPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMethodProperty).TypeHandle);
			}
			
			/// <summary>
			/// Returns a TMethodProperty for the given designer and property count.
			/// </summary>
			public override object Create([In]IDesigner ADesigner, int APropCount) {
				object result = new TMethodProperty(ADesigner, APropCount);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TVariantProperty : TPropertyEditor {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class VariantPropertyFactory : TPropertyEditor.PropertyEditorFactoryBase {
			
			/// <summary>
			/// The variant editor factory sits directly under PropertyEditorFactoryBase.
			/// </summary>
			public VariantPropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TVariantProperty).TypeHandle;
				FClassParent=TPropertyEditor.PropertyEditorFactoryBase.Instance;
			}
			
			static VariantPropertyFactory() {
				Instance = new TVariantProperty.VariantPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TVariantProperty).TypeHandle);
			}
			
			/// <summary>
			/// Returns a TVariantProperty for the given designer and property count, typed as
			/// object.
			/// </summary>
			public override object Create([In]IDesigner ADesigner, int APropCount) {
				object result = new TVariantProperty(ADesigner, APropCount);
				return result;
			}
			
		}
		
	}
	
	#pragma warning disable 112, 114, 169, 649, 1591

	internal partial class NestedPropertyItem : TNestedProperty {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class NestedPropertyItemFactory : TNestedProperty.NestedPropertyFactory {
			
			/// <summary>
			/// NestedPropertyItem is internal yet derives from the public TNestedProperty. Its
			/// factory likewise extends the public NestedPropertyFactory and links back to that
			/// factory's Instance.
			/// </summary>
			public NestedPropertyItemFactory() : base() {
				FInstanceTypeHandle=typeof(NestedPropertyItem).TypeHandle;
				FClassParent=TNestedProperty.NestedPropertyFactory.Instance;
			}
			
			static NestedPropertyItemFactory() {
				Instance = new NestedPropertyItem.NestedPropertyItemFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NestedPropertyItem).TypeHandle);
			}
			
			/// <summary>
			/// Overrides NestedPropertyFactory's override of the one-argument Create, so a nested
			/// factory reference pointing here returns a NestedPropertyItem.
			/// </summary>
			public override object Create(TPropertyEditor Parent) {
				object result = new NestedPropertyItem(Parent);
				return result;
			}
			
		}
		
	}
	
	#pragma warning restore 112, 114, 169, 649, 1591

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TInterfaceProperty : TComponentProperty {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class InterfacePropertyFactory : TComponentProperty.ComponentPropertyFactory {
			
			/// <summary>
			/// TInterfaceProperty derives from TComponentProperty, so its factory chain runs
			/// through ComponentPropertyFactory. That factory is declared later in this file, which
			/// C# allows because declaration order does not matter.
			/// </summary>
			public InterfacePropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TInterfaceProperty).TypeHandle;
				FClassParent=TComponentProperty.ComponentPropertyFactory.Instance;
			}
			
			static InterfacePropertyFactory() {
				Instance = new TInterfaceProperty.InterfacePropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInterfaceProperty).TypeHandle);
			}
			
			/// <summary>
			/// Overriding here means a ComponentPropertyFactory reference pointing at this factory
			/// builds an interface editor, not a component editor.
			/// </summary>
			public override object Create([In]IDesigner ADesigner, int APropCount) {
				object result = new TInterfaceProperty(ADesigner, APropCount);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TComponentProperty : TPropertyEditor, IReferenceProperty, IShowReferenceProperty {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ComponentPropertyFactory : TPropertyEditor.PropertyEditorFactoryBase {
			
			/// <summary>
			/// TComponentProperty implements IReferenceProperty and IShowReferenceProperty; its
			/// factory is the parent link for InterfacePropertyFactory.
			/// </summary>
			public ComponentPropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TComponentProperty).TypeHandle;
				FClassParent=TPropertyEditor.PropertyEditorFactoryBase.Instance;
			}
			
			static ComponentPropertyFactory() {
				Instance = new TComponentProperty.ComponentPropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComponentProperty).TypeHandle);
			}
			
			/// <summary>
			/// Returns a TComponentProperty for the given designer and property count.
			/// </summary>
			public override object Create([In]IDesigner ADesigner, int APropCount) {
				object result = new TComponentProperty(ADesigner, APropCount);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public partial class TInt64Property : TPropertyEditor {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class Int64PropertyFactory : TPropertyEditor.PropertyEditorFactoryBase {
			
			/// <summary>
			/// The Int64 editor factory links straight to the base editor factory.
			/// </summary>
			public Int64PropertyFactory() : base() {
				FInstanceTypeHandle=typeof(TInt64Property).TypeHandle;
				FClassParent=TPropertyEditor.PropertyEditorFactoryBase.Instance;
			}
			
			static Int64PropertyFactory() {
				Instance = new TInt64Property.Int64PropertyFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInt64Property).TypeHandle);
			}
			
			/// <summary>
			/// Returns a TInt64Property for the given designer and property count, typed as object.
			/// </summary>
			public override object Create([In]IDesigner ADesigner, int APropCount) {
				object result = new TInt64Property(ADesigner, APropCount);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public partial class TBaseComponentEditor {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class BaseComponentEditorFactory : ClassReference {
			
			/// <summary>
			/// Component editors use a separate root factory, not the property-editor factory
			/// chain.
			/// </summary>
			public BaseComponentEditorFactory() : base() {
				FInstanceTypeHandle=typeof(TBaseComponentEditor).TypeHandle;
			}
			
			static BaseComponentEditorFactory() {
				Instance = new TBaseComponentEditor.BaseComponentEditorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseComponentEditor).TypeHandle);
			}
			
			/// <summary>
			/// Takes the edited component and its designer. AComponent is typed as
			/// System.ComponentModel.Component rather than as the MarshalByRefObject used by other
			/// factories here.
			/// </summary>
			public virtual object Create(System.ComponentModel.Component AComponent, IDesigner ADesigner) {
				object result = new TBaseComponentEditor(AComponent, ADesigner);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.DesignIntf")]
	public partial class TBaseSelectionEditor {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class BaseSelectionEditorFactory : ClassReference {
			
			/// <summary>
			/// Root factory for selection editors. EditorBindingFactory below takes this factory
			/// type as an argument.
			/// </summary>
			public BaseSelectionEditorFactory() : base() {
				FInstanceTypeHandle=typeof(TBaseSelectionEditor).TypeHandle;
			}
			
			static BaseSelectionEditorFactory() {
				Instance = new TBaseSelectionEditor.BaseSelectionEditorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseSelectionEditor).TypeHandle);
			}
			
			/// <summary>
			/// Needs only the designer; the editor is not tied to a component at construction.
			/// </summary>
			public virtual object Create([In]IDesigner ADesigner) {
				object result = new TBaseSelectionEditor(ADesigner);
				return result;
			}
			
		}
		
	}
	
	internal partial class DesignerState {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class DesignerStateFactory : ClassReference {
			
			/// <summary>
			/// Root factory for DesignerState.
			/// </summary>
			public DesignerStateFactory() : base() {
				FInstanceTypeHandle=typeof(DesignerState).TypeHandle;
			}
			
			static DesignerStateFactory() {
				Instance = new DesignerState.DesignerStateFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DesignerState).TypeHandle);
			}
			
			/// <summary>
			/// Returns a DesignerState built by its parameterless constructor, typed as object.
			/// </summary>
			public virtual object Create() {
				object result = new DesignerState();
				return result;
			}
			
		}
		
	}
	
	#pragma warning disable 112, 114, 169, 649, 1591

	internal partial class OwnedObjectList : TObjectList {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class OwnedObjectListFactory : TObjectList.__nbc038c68219c841419d8eb42 {
			
			/// <summary>
			/// Extends the factory nested in TObjectList, __nbc038c68219c841419d8eb42, and links
			/// FClassParent to that factory's Instance.
			/// </summary>
			public OwnedObjectListFactory() : base() {
				FInstanceTypeHandle=typeof(OwnedObjectList).TypeHandle;
				FClassParent=TObjectList.__nbc038c68219c841419d8eb42.Instance;
			}
			
			static OwnedObjectListFactory() {
				Instance = new OwnedObjectList.OwnedObjectListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OwnedObjectList).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the parent factory's parameterless Create, so the list built is an
			/// OwnedObjectList.
			/// </summary>
			public override object Create() {
				object result = new OwnedObjectList();
				return result;
			}
			
			/// <summary>
			/// AOwnsObjects is forwarded as given; the constructor settles its effect.
			/// </summary>
			public override object Create(bool AOwnsObjects) {
				object result = new OwnedObjectList(AOwnsObjects);
				return result;
			}
			
		}
		
	}
	
	internal partial class EditorBinding {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class EditorBindingFactory : ClassReference {
			
			/// <summary>
			/// Root factory for EditorBinding.
			/// </summary>
			public EditorBindingFactory() : base() {
				FInstanceTypeHandle=typeof(EditorBinding).TypeHandle;
			}
			
			static EditorBindingFactory() {
				Instance = new EditorBinding.EditorBindingFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EditorBinding).TypeHandle);
			}
			
			/// <summary>
			/// Binds a class reference to a selection editor. The editor is passed as its factory,
			/// typed BaseSelectionEditorFactory, not as an editor instance.
			/// </summary>
			public virtual object Create([TAliasType(typeof(ClassReference))]ClassReference AClass, TBaseSelectionEditor.BaseSelectionEditorFactory AEditor) {
				object result = new EditorBinding(AClass, AEditor);
				return result;
			}
			
		}
		
	}
	
	#pragma warning restore 112, 114, 169, 649, 1591

	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TSprigTypeList : System.IDisposable {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class SprigTypeListFactory : ClassReference {
			
			/// <summary>
			/// Root factory for TSprigTypeList, which implements IDisposable.
			/// </summary>
			public SprigTypeListFactory() : base() {
				FInstanceTypeHandle=typeof(TSprigTypeList).TypeHandle;
			}
			
			static SprigTypeListFactory() {
				Instance = new TSprigTypeList.SprigTypeListFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigTypeList).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new TSprigTypeList. Whoever receives it owns the IDisposable object it
			/// returns.
			/// </summary>
			public virtual object Create() {
				object result = new TSprigTypeList();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TSprig : TInformant {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class SprigFactory : TInformant.InformantFactory {
			
			/// <summary>
			/// TSprig derives from TInformant, so this factory extends InformantFactory. It is the
			/// parent link for PersistentSprigFactory, and through that for the root and component
			/// sprig factories.
			/// </summary>
			public SprigFactory() : base() {
				FInstanceTypeHandle=typeof(TSprig).TypeHandle;
				FClassParent=TInformant.InformantFactory.Instance;
			}
			
			static SprigFactory() {
				Instance = new TSprig.SprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprig).TypeHandle);
			}
			
			/// <summary>
			/// This is a new virtual overload, not an override, because InformantFactory here
			/// offers only a parameterless Create. The item-wrapping form therefore starts at the
			/// sprig level, and the sprig subclasses below override it.
			/// </summary>
			public virtual object Create(System.MarshalByRefObject AItem) {
				object result = new TSprig(AItem);
				return result;
			}
			
			/// <summary>
			/// Decides whether AClass may be placed under AParent, judged by the property that
			/// ParentProperty names. If the name fails the guard or AClass has no such property,
			/// the result is false. A TRootSprig parent gives true. Any other parent gives true
			/// only when AParent.Item is an instance of the property's class type or a subclass of
			/// it. For example, if the property's class type is a container class and Item is an
			/// instance of a subclass of it, the result is true.
			/// </summary>
			public virtual bool PaletteOverTo(TSprig AParent, [TAliasType(typeof(ClassReference))]ClassReference AClass) {
				bool result = false;
				MemberInfo PropInfo;
				// Only a name that compares unequal to String.Empty leads to the lookup; otherwise
				// the result stays false.
				if (Elrevia.Delphi.Units.System.CompareStr(this.ParentProperty(), String.Empty) != 0) {
					// Looks up the named property in AClass's type information, filtered by the
					// TTypeKinds value 128. The code treats a null PropInfo as no match.
					PropInfo = Elrevia.Vcl.Units.TypInfo.GetPropInfo(TObjectHelper.ClassInfo(AClass), this.ParentProperty(), (TTypeKinds)128);
					if (PropInfo != null) {
						// The || short-circuits, so for a root sprig the property's type data is
						// never read. Otherwise, if Item is null, IsInstanceOfType returns false.
						// If AParent itself is null, reading AParent.Item throws.
						result = (AParent is TRootSprig) || Elrevia.Vcl.Units.TypInfo.GetTypeData(TPropInfoHelper.PropType(PropInfo)).ClassType().InstanceType().IsInstanceOfType(AParent.Item);
					}
				}
				return result;
			}
			
			/// <summary>
			/// Virtual, and returns String.Empty here. With this default, the guard in
			/// PaletteOverTo compares String.Empty against itself, so a property name has to come
			/// from a derived factory's override.
			/// </summary>
			public virtual string ParentProperty() {
				string result = String.Empty;
				return result;
			}
			
			/// <summary>
			/// Overrides InformantFactory's parameterless Create, so an InformantFactory reference
			/// pointing at this factory returns a TSprig.
			/// </summary>
			public override object Create() {
				object result = new TSprig();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TInformant : IFreeNotify, System.IDisposable {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class InformantFactory : ClassReference {
			
			/// <summary>
			/// Root of the sprig factory chain: it derives from ClassReference and sets no parent
			/// link.
			/// </summary>
			public InformantFactory() : base() {
				FInstanceTypeHandle=typeof(TInformant).TypeHandle;
			}
			
			static InformantFactory() {
				Instance = new TInformant.InformantFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInformant).TypeHandle);
			}
			
			/// <summary>
			/// Returns a bare TInformant; TInformant implements IFreeNotify and IDisposable.
			/// </summary>
			public virtual object Create() {
				object result = new TInformant();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TRootSprig : TPersistentSprig {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class RootSprigFactory : TPersistentSprig.PersistentSprigFactory {
			
			/// <summary>
			/// Extends PersistentSprigFactory because TRootSprig derives from TPersistentSprig.
			/// TRootSprig is also the parent type that PaletteOverTo accepts without a property
			/// check.
			/// </summary>
			public RootSprigFactory() : base() {
				FInstanceTypeHandle=typeof(TRootSprig).TypeHandle;
				FClassParent=TPersistentSprig.PersistentSprigFactory.Instance;
			}
			
			static RootSprigFactory() {
				Instance = new TRootSprig.RootSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRootSprig).TypeHandle);
			}
			
			/// <summary>
			/// Wraps AItem in a root sprig rather than a persistent one.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem) {
				object result = new TRootSprig(AItem);
				return result;
			}
			
			/// <summary>
			/// The parameterless override keeps a SprigFactory or InformantFactory reference
			/// pointing here from building a plain TSprig.
			/// </summary>
			public override object Create() {
				object result = new TRootSprig();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TPersistentSprig : TSprig {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class PersistentSprigFactory : TSprig.SprigFactory {
			
			/// <summary>
			/// Sits between SprigFactory and the root and component sprig factories.
			/// </summary>
			public PersistentSprigFactory() : base() {
				FInstanceTypeHandle=typeof(TPersistentSprig).TypeHandle;
				FClassParent=TSprig.SprigFactory.Instance;
			}
			
			static PersistentSprigFactory() {
				Instance = new TPersistentSprig.PersistentSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPersistentSprig).TypeHandle);
			}
			
			/// <summary>
			/// Overrides the item-wrapping Create introduced on SprigFactory.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem) {
				object result = new TPersistentSprig(AItem);
				return result;
			}
			
			/// <summary>
			/// Both Create forms are overridden, so neither entry point falls back to building a
			/// plain TSprig.
			/// </summary>
			public override object Create() {
				object result = new TPersistentSprig();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TSprigIndex : System.IDisposable {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class SprigIndexFactory : ClassReference {
			
			/// <summary>
			/// Root factory for TSprigIndex, which implements IDisposable.
			/// </summary>
			public SprigIndexFactory() : base() {
				FInstanceTypeHandle=typeof(TSprigIndex).TypeHandle;
			}
			
			static SprigIndexFactory() {
				Instance = new TSprigIndex.SprigIndexFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigIndex).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new TSprigIndex built by its parameterless constructor.
			/// </summary>
			public virtual object Create() {
				object result = new TSprigIndex();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TComponentSprig : TPersistentSprig {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class ComponentSprigFactory : TPersistentSprig.PersistentSprigFactory {
			
			/// <summary>
			/// Extends PersistentSprigFactory because TComponentSprig derives from
			/// TPersistentSprig.
			/// </summary>
			public ComponentSprigFactory() : base() {
				FInstanceTypeHandle=typeof(TComponentSprig).TypeHandle;
				FClassParent=TPersistentSprig.PersistentSprigFactory.Instance;
			}
			
			static ComponentSprigFactory() {
				Instance = new TComponentSprig.ComponentSprigFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComponentSprig).TypeHandle);
			}
			
			/// <summary>
			/// Wraps AItem in a component sprig with no owner given.
			/// </summary>
			public override object Create(System.MarshalByRefObject AItem) {
				object result = new TComponentSprig(AItem);
				return result;
			}
			
			/// <summary>
			/// This owner-aware overload is new at this level, so only a ComponentSprigFactory
			/// reference offers it. AOwner is forwarded unchanged.
			/// </summary>
			public virtual object Create(System.MarshalByRefObject AItem, TSprig AOwner) {
				object result = new TComponentSprig(AItem, AOwner);
				return result;
			}
			
			/// <summary>
			/// Parameterless override, so TComponentSprig also answers the plain Create inherited
			/// from InformantFactory.
			/// </summary>
			public override object Create() {
				object result = new TComponentSprig();
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TSprigIntfType {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class SprigIntfTypeFactory : ClassReference {
			
			/// <summary>
			/// Root factory for TSprigIntfType.
			/// </summary>
			public SprigIntfTypeFactory() : base() {
				FInstanceTypeHandle=typeof(TSprigIntfType).TypeHandle;
			}
			
			static SprigIntfTypeFactory() {
				Instance = new TSprigIntfType.SprigIntfTypeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigIntfType).TypeHandle);
			}
			
			/// <summary>
			/// Pairs an array of runtime type handles with a sprig factory; [In] marks both as
			/// input-only for marshaling.
			/// </summary>
			public virtual object Create([In]System.RuntimeTypeHandle[] AInterfaces, [In]TSprig.SprigFactory ASprigClass) {
				object result = new TSprigIntfType(AInterfaces, ASprigClass);
				return result;
			}
			
		}
		
	}
	
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.Design.TreeIntf")]
	public partial class TSprigType {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class SprigTypeFactory : ClassReference {
			
			/// <summary>
			/// Root factory for TSprigType.
			/// </summary>
			public SprigTypeFactory() : base() {
				FInstanceTypeHandle=typeof(TSprigType).TypeHandle;
			}
			
			static SprigTypeFactory() {
				Instance = new TSprigType.SprigTypeFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprigType).TypeHandle);
			}
			
			/// <summary>
			/// Like the interface-type factory, but keyed by one class reference instead of an
			/// array of type handles.
			/// </summary>
			public virtual object Create([In][TAliasType(typeof(ClassReference))]ClassReference AClass, [In]TSprig.SprigFactory ASprigClass) {
				object result = new TSprigType(AClass, ASprigClass);
				return result;
			}
			
		}
		
	}
	
	#pragma warning disable 112, 114, 169, 649, 1591

	internal partial class DisposableEditor : SprigDragList, System.IDisposable {
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		protected internal partial class DisposableEditorFactory : ClassReference {
			
			/// <summary>
			/// DisposableEditor has a base class, SprigDragList, yet its factory derives from
			/// ClassReference directly and sets no FClassParent.
			/// </summary>
			public DisposableEditorFactory() : base() {
				FInstanceTypeHandle=typeof(DisposableEditor).TypeHandle;
			}
			
			static DisposableEditorFactory() {
				Instance = new DisposableEditor.DisposableEditorFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DisposableEditor).TypeHandle);
			}
			
			/// <summary>
			/// Returns a new DisposableEditor. Whoever receives it owns the IDisposable object it
			/// returns.
			/// </summary>
			public virtual object Create() {
				object result = new DisposableEditor();
				return result;
			}
			
		}
		
	}
	
	#pragma warning restore 112, 114, 169, 649, 1591

}
