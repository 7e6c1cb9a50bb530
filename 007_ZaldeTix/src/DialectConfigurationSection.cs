/*
 * Class references for the three configuration types behind the dialect section: a single element,
 * a collection of those elements, and the section itself. Each MetaClass records its target's type
 * handle, stores a shared instance in its static constructor, and offers only a parameterless
 * factory.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DialectConfigurationSection")]
  public sealed partial class TMetaDataDialectElement : ConfigurationElement
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference { 
      /// <summary>
      /// Each instance, including the shared one, points at TMetaDataDialectElement.
      /// </summary>
      public MetaClass() {
        FInstanceTypeHandle = typeof(TMetaDataDialectElement).TypeHandle;
      }
      
      static MetaClass() {
        ix = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TMetaDataDialectElement ).TypeHandle );
      }
      
      /// <summary>
      /// Returns a new element with whatever defaults its constructor sets. No values are passed
      /// in.
      /// </summary>
      public virtual object CreateInstance() {
        object _result = new TMetaDataDialectElement();
        return _result;
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DialectConfigurationSection")]
  public sealed partial class TMetaDataDialectCollection : ConfigurationElementCollection
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TMetaDataDialectCollection).TypeHandle;
      }
      
      static MetaClass() {
        // iy is set before TMetaDataDialectCollection is initialized, the same order used for the
        // element and section references.
        iy = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TMetaDataDialectCollection ).TypeHandle );
      }
      
      public virtual object CreateInstance() {
        object _result = new TMetaDataDialectCollection();
        return _result;
      }
    }
  }

  [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DialectConfigurationSection")]
  public partial class TDialectConfigurationSection : ConfigurationSection
  {
    [ComVisibleAttribute(false)]
    [CLSCompliantAttribute(false)]
    public partial class MetaClass : Elrevia.Delphi.ClassReference { 
      public MetaClass() {
        FInstanceTypeHandle = typeof(TDialectConfigurationSection).TypeHandle;
      }
      
      static MetaClass() {
        iz = new MetaClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( TDialectConfigurationSection ).TypeHandle );
      }
      
      /// <summary>
      /// Returns a new section built by its parameterless constructor. No configuration data is
      /// passed in here.
      /// </summary>
      public virtual object CreateInstance() {
        object _result = new TDialectConfigurationSection();
        return _result;
      }
    }
  }
}
