/*
 * Declares a properties type that adds no keys of its own to TDBXProperties, together with its
 * meta class. The meta class's two __n44d8890f883820620ec58307 overrides build a TDBXFilterProps,
 * so the base Clone called on one of these returns the same type. The static constructors chain so
 * that the DBXMetaDataReader unit class is initialised before the type is used.
 */
namespace ZaldeTix
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;

  /// <summary>
  /// Filter properties working with the DBX metadata APIs.
  /// </summary>
  /// <seealso cref="ZaldeTix.TDBXProperties" />
  [TUnitName("ZaldeTix.DBXMetaDataReader")]
	public partial class TDBXFilterProps : TDBXProperties
	{
    static TDBXFilterProps()
    {
      // Forces the DBXMetaDataReader unit class's static constructor to run before this type is
      // used; the runtime runs it at most once.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataReader).TypeHandle);
    }

    public TDBXFilterProps(TDBXContext DBXContext)
      : base(DBXContext)
    {
    }

    public TDBXFilterProps()
    {
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class TDBXFilterPropsMeta : TDBXProperties.TDBXPropertiesMeta
    {
      public TDBXFilterPropsMeta()
        : base()
      {
        FInstanceTypeHandle = typeof(TDBXFilterProps).TypeHandle;
        // Links this meta class to the base meta instance rx as its parent class reference.
        FClassParent = TDBXProperties.TDBXPropertiesMeta.rx;
      }

      static TDBXFilterPropsMeta()
      {
        adv = new TDBXFilterProps.TDBXFilterPropsMeta();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBXFilterProps).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(TDBXContext DBXContext)
      {
        object Result = new TDBXFilterProps(DBXContext);
        return Result;
      }

      public override object __n44d8890f883820620ec58307()
      {
        object Result = new TDBXFilterProps();
        return Result;
      }
    }
	}
}
