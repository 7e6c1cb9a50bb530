/*
 * Class-reference object for the TStandardActions data module. It is created once in its static
 * constructor, points at the data module class reference as its parent, and builds
 * TStandardActions instances either from an owner alone or through the CreateNew path.
 */
namespace Elrevia.Vcl.Design.ActnRes {
    public partial class TStandardActions : Elrevia.Vcl.Classes.TDataModule {

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class t : Elrevia.Vcl.Classes.TDataModule.MetaTDataModule {

            public t() {
                FInstanceTypeHandle = typeof(TStandardActions).TypeHandle;
                FClassParent = Elrevia.Vcl.Classes.TDataModule.MetaTDataModule.Instance;
            }

            static t() {
                fa = new Elrevia.Vcl.Design.ActnRes.TStandardActions.t();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStandardActions).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                return new Elrevia.Vcl.Design.ActnRes.TStandardActions(AOwner);
            }

            /// <summary>
            /// Unlike the form references, the default for Reserved here is
            /// TCreateNewMarker.CreateNew; both trailing arguments go straight to the matching
            /// three-argument constructor.
            /// </summary>
            public override object CreateNew(System.ComponentModel.Component AOwner,
            [System.Runtime.InteropServices.DefaultParameterValue(0)]
            int Dummy, [System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.DefaultParameterValue(Elrevia.Vcl.Classes.TCreateNewMarker.CreateNew)]
            Elrevia.Vcl.Classes.TCreateNewMarker Reserved) {
                return new Elrevia.Vcl.Design.ActnRes.TStandardActions(AOwner, Dummy, Reserved);
            }
        }
    }
}
