/*
 * Gives each DBXPlatform type a class-reference object: a ClassReference subclass nested in the
 * type that records the instance type's handle, keeps one shared instance in a static field of the
 * enclosing type, and builds new instances through virtual methods whose parameters match the
 * type's constructors. Each static constructor first stores that singleton and then forces the
 * instance type's own static constructor to run. The reference therefore exists before any of that
 * type's initialization runs. Code holding only a reference can create an object without naming
 * its class, passing on whatever arguments the constructor takes.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace ZaldeTix
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;

	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDSInvocationMetadata : System.IDisposable
	{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDSInvocationMetadataMeta : ClassReference
    {
      /// <summary>
      /// The instance constructor only stores the handle of the type this reference stands for, and
      /// every reference below does the same for its own enclosing type. A handle copied from the
      /// wrong type would make the reference describe that other type.
      /// </summary>
      public TDSInvocationMetadataMeta()
        : base()
      {
        FInstanceTypeHandle = typeof(TDSInvocationMetadata).TypeHandle;
      }

      static TDSInvocationMetadataMeta()
      {
        // The class reference singleton is created before the instance type's static constructor
        // runs. Code that runs during that constructor can therefore already find rd.
        rd = new TDSInvocationMetadata.TDSInvocationMetadataMeta();
        // Forcing the class constructor after the singleton is stored means that touching the
        // reference alone is enough to initialize TDSInvocationMetadata as well.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDSInvocationMetadata).TypeHandle);
      }

      /// <summary>
      /// Builds a new TDSInvocationMetadata with no arguments and returns it as object. Because the
      /// method is virtual, a derived reference can override it to build its own type.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307()
      {
        return new TDSInvocationMetadata();
      }
    }
	}

  [TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDBXInt32Object : System.IDisposable
	{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDBXInt32ObjectMeta : ClassReference
    {
      public TDBXInt32ObjectMeta()
        : base()
      {
        // The same single step as the reference above: only the TDBXInt32Object handle is
        // recorded, and no class parent is set.
        FInstanceTypeHandle = typeof(TDBXInt32Object).TypeHandle;
      }

      static TDBXInt32ObjectMeta()
      {
        re = new TDBXInt32Object.TDBXInt32ObjectMeta();
        // The order is the same as for every reference here: the singleton goes into re first,
        // then TDBXInt32Object's class constructor is run.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXInt32Object).TypeHandle);
      }

      /// <summary>
      /// Takes the wrapped value, so creating the object through its class reference still needs
      /// the Int32 argument.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307([In]int Value)
      {
        return new TDBXInt32Object(Value);
      }
    }
	}

	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDBXTokenizer
	{
    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDBXTokenizerMeta : Elrevia.Delphi.ClassReference
    {
      public TDBXTokenizerMeta()
        : base()
      {
        // The tokenizer's reference records its handle and sets no parent, like the plain
        // references above.
        FInstanceTypeHandle = typeof(TDBXTokenizer).TypeHandle;
      }

      static TDBXTokenizerMeta()
      {
        rf = new TDBXTokenizer.TDBXTokenizerMeta();
        // TDBXTokenizer is initialized only after rf already holds its reference.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXTokenizer).TypeHandle);
      }

      /// <summary>
      /// Both strings are passed on unchanged to the tokenizer's constructor.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307([In]String Original, [In]String Delimiters)
      {
        return new TDBXTokenizer(Original, Delimiters);
      }
    }
	}

  [TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TFactoryObject
	{
		
		#region "Constructor"
					
  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TFactoryObjectMeta : Elrevia.Delphi.ClassReference
  {
    public TFactoryObjectMeta()
      : base()
    {
      // Although it sits inside a region, this is still a class nested in TFactoryObject, so it
      // can assign TFactoryObject's static field rh directly.
      FInstanceTypeHandle = typeof(TFactoryObject).TypeHandle;
    }

    static TFactoryObjectMeta()
    {
      rh = new TFactoryObject.TFactoryObjectMeta();
      // Running TFactoryObject's class constructor here keeps the rule that the reference is
      // stored before its type is initialized.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFactoryObject).TypeHandle);
    }

    public virtual object __n44d8890f883820620ec58307()
    {
      // Parameterless creation, mirroring the only constructor this reference exposes.
      return new TFactoryObject();
    }
  }
		#endregion "Constructor"
	}

	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TBaseTransportFactoryTools
	{
		
		#region "Constructor"

  [CLSCompliant(false)]
  [ComVisible(false)]
  public partial class TBaseTransportFactoryToolsMeta : Elrevia.Delphi.ClassReference
  {
    public TBaseTransportFactoryToolsMeta()
      : base()
    {
      FInstanceTypeHandle = typeof(TBaseTransportFactoryTools).TypeHandle;
    }

    static TBaseTransportFactoryToolsMeta()
    {
      // The singleton for TBaseTransportFactoryTools is stored in ri before that type's class
      // constructor runs.
      ri = new TBaseTransportFactoryTools.TBaseTransportFactoryToolsMeta();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseTransportFactoryTools).TypeHandle);
    }

    public virtual object __n44d8890f883820620ec58307()
    {
      // Returns a new TBaseTransportFactoryTools as object, so callers cast it to the type they
      // expect.
      return new TBaseTransportFactoryTools();
    }
  }
		#endregion "Constructor"
	}

	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TBaseTransportFilterItem :Elrevia.Vcl.Classes.TCollectionItem
	{
		#region Constructor

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TBaseTransportFilterItemMeta : Elrevia.Vcl.Classes.TCollectionItem.MetaTCollectionItem
    {
      /// <summary>
      /// Unlike the plain references, this one derives from TCollectionItem's own reference. It can
      /// therefore stand wherever a collection-item reference is expected, and its creation goes
      /// through the overridden __Create below.
      /// </summary>
      public TBaseTransportFilterItemMeta()
        : base()
      {
        FInstanceTypeHandle = typeof(TBaseTransportFilterItem).TypeHandle;
        // The parent is the class reference of TCollectionItem, not of this unit's base, so the
        // type checks follow the platform hierarchy.
        FClassParent = Elrevia.Delphi.Units.System.GetClassReference(typeof(Elrevia.Vcl.Classes.TCollectionItem).TypeHandle);
      }

      static TBaseTransportFilterItemMeta()
      {
        // The singleton goes into rj before TBaseTransportFilterItem's class constructor runs.
        rj = new TBaseTransportFilterItem.TBaseTransportFilterItemMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseTransportFilterItem).TypeHandle);
      }

      /// <summary>
      /// The owning collection is passed through, so an item made through its class reference joins
      /// that collection as a directly constructed one would.
      /// </summary>
      public override object __Create(Elrevia.Vcl.Classes.TCollection Collection)
      {
        return new TBaseTransportFilterItem(Collection);
      }
    }
		#endregion Constructor
	}

  [TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TBaseFilterProperties :Elrevia.Vcl.Classes.TStringList
	{
		#region "Constructor"

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TBaseFilterPropertiesMeta : ClassReference
    {
      public TBaseFilterPropertiesMeta()
        : base()
      {
        // The handle and the parent below are both set before the reference is used, so a type
        // check through it sees the full chain up to TStringList.
        FInstanceTypeHandle = typeof(TBaseFilterProperties).TypeHandle;
        // The parent is TStringList's class reference, matching the base class this type derives
        // from.
        FClassParent = Elrevia.Delphi.Units.System.GetClassReference(typeof(Elrevia.Vcl.Classes.TStringList).TypeHandle);
      }

      static TBaseFilterPropertiesMeta()
      {
        rk = new TBaseFilterProperties.TBaseFilterPropertiesMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBaseFilterProperties).TypeHandle);
      }

      /// <summary>
      /// The parameterless form mirrors the list's default constructor, while the overload below
      /// lets a caller choose object ownership.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307()
      {
        return new TBaseFilterProperties();
      }

      /// <summary>
      /// OwnsObjects is passed straight to the list constructor. It decides whether the list frees
      /// the objects attached to its entries.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(bool OwnsObjects)
      {
        return new TBaseFilterProperties(OwnsObjects);
      }
    }
		#endregion "Constructor"
	}

	[TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDBXStringStore :System.Collections.Hashtable
	{
		#region "Constructor"

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class TDBXStringStoreMeta : Elrevia.Delphi.ClassReference
    {
      public TDBXStringStoreMeta()
        : base()
      {
        // Records only the handle; unlike the list-based references, no class parent is set for
        // this Hashtable-derived type.
        FInstanceTypeHandle = typeof(TDBXStringStore).TypeHandle;
      }

      static TDBXStringStoreMeta()
      {
        rl = new TDBXStringStore.TDBXStringStoreMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXStringStore).TypeHandle);
      }

      public virtual object __n44d8890f883820620ec58307()
      {
        // The store is a Hashtable, so the object built here starts with no entries.
        return new TDBXStringStore();
      }
    }
		#endregion "Constructor"
	}
	
	internal partial class TDBXStringComparer : TDBXEqualityComparer
	{
		#region Class Methods

    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class TDBXStringComparerMeta : Elrevia.Delphi.ClassReference
    {
      public TDBXStringComparerMeta()
        : base()
      {
        FInstanceTypeHandle = typeof(TDBXStringComparer).TypeHandle;
      }

      static TDBXStringComparerMeta()
      {
        // TDBXStringComparer is internal, yet its reference and creation method are public, which
        // is why creation returns it as object.
        rm = new TDBXStringComparer.TDBXStringComparerMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXStringComparer).TypeHandle);
      }

      /// <summary>
      /// Creates a comparer with no state, so any instance compares in the same way.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307()
      {
        return new TDBXStringComparer();
      }
    }

		#endregion
	}

  [TUnitName("ZaldeTix.DBXPlatform")]
	public partial class TDBXObjectStore :Elrevia.Vcl.Classes.TStringList
	{
		#region "Constructor"

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDBXObjectStoreMeta : ClassReference
    {
      public TDBXObjectStoreMeta()
        : base()
      {
        FInstanceTypeHandle = typeof(TDBXObjectStore).TypeHandle;
        // TDBXObjectStore derives from TStringList, so TStringList's reference is recorded as the
        // parent, as for TBaseFilterProperties.
        FClassParent = Elrevia.Delphi.Units.System.GetClassReference(typeof(Elrevia.Vcl.Classes.TStringList).TypeHandle);
      }

      static TDBXObjectStoreMeta()
      {
        rn = new TDBXObjectStore.TDBXObjectStoreMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXObjectStore).TypeHandle);
      }

      public virtual object __n44d8890f883820620ec58307()
      {
        // Creates the store through its default constructor; the overload below passes an
        // ownership choice through instead.
        return new TDBXObjectStore();
      }

      /// <summary>
      /// Like the filter list, this hands ownership of attached objects to the list when
      /// OwnsObjects is true.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(bool OwnsObjects)
      {
        return new TDBXObjectStore(OwnsObjects);
      }
    }
		#endregion "Constructor"
	}
}
