using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes {
  // The data module's owner constructor and its class reference, which 087's standard actions
  // module (ActnRes' TStandardActions) derives its own from; no file held them.
  public partial class TDataModule {
    /// <summary>A data module owned by AOwner, added to the data module list (no resource holds its contents).</summary>
    public TDataModule(Component AOwner) : this(AOwner, 0, default(TCreateNewMarker)) {
    }

    [System.CLSCompliant(false), ComVisible(false)]
    public class MetaTDataModule : ClassReference {
      public static readonly MetaTDataModule Instance = new MetaTDataModule();
      public MetaTDataModule() { FInstanceTypeHandle = typeof(TDataModule).TypeHandle; }
      public virtual object __n44d8890f883820620ec58307(Component AOwner) => new TDataModule(AOwner);
      public virtual object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCreateNewMarker))] TCreateNewMarker Reserved) => new TDataModule(AOwner, Dummy, Reserved);
    }
  }
}
