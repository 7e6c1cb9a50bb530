/*
 * Class references for the writer factory and its internal writer entry type. Each MetaClass
 * derives from Elrevia.Delphi.Class, records its target's type handle and keeps a shared instance
 * set in its static constructor before the target type is initialized.
 */
using System;
using System.Runtime.InteropServices;
using ZaldeTix.Helper;

namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataWriterFactory")]
  public partial class TDBXMetaDataWriterFactory
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.Class { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDBXMetaDataWriterFactory).TypeHandle;
      }
      
      static MetaClass() {
        iv = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDBXMetaDataWriterFactory ).TypeHandle );
      }
      
      /// <summary>
      /// Parameterless factory that returns a new writer factory typed as object.
      /// </summary>
      public virtual object CreateInstance() {
        object _result = new TDBXMetaDataWriterFactory();
        return _result;
      }
    }
  }

  internal partial class TWriterClassEntry
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.Class { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TWriterClassEntry).TypeHandle;
      }
      
      static MetaClass() {
        iw = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TWriterClassEntry ).TypeHandle );
      }
      
      /// <summary>
      /// Internal, like TWriterClassEntry itself, so only this assembly can create entries. Each
      /// entry is built from one writer class reference, which is passed on without a check.
      /// </summary>
      internal virtual object CreateInstance( [Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.Class))] Elrevia.Delphi.Class WriterClass ) {
        object _result = new TWriterClassEntry( WriterClass );
        return _result;
      }
    }
  }
}
