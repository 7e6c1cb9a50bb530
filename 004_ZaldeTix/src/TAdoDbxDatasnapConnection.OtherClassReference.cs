/*
 * Describes TAdoDbxDatasnapConnection through a nested class, bu, that records the connection
 * type's handle and the parent class's metaclass instance, and builds new connections through
 * three overloads that mirror the class's constructors.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System;

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.AdoDbxDatasnapClientProvider")]
    public partial class TAdoDbxDatasnapConnection : TAdoDbxConnection {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class bu : ZaldeTix.TAdoDbxConnection.MetaTAdoDbxConnection {
            /// <summary>
            /// Each bu object names TAdoDbxDatasnapConnection as its instance type and
            /// TAdoDbxConnection's metaclass Instance as its parent.
            /// </summary>
            public bu() {
                FInstanceTypeHandle = typeof(ZaldeTix.TAdoDbxDatasnapConnection).TypeHandle;
                FClassParent = ZaldeTix.TAdoDbxConnection.MetaTAdoDbxConnection.Instance;
            }
            static bu() {
                fl = new ZaldeTix.TAdoDbxDatasnapConnection.bu();
                // Forces the connection class's static constructor to run after fl is assigned.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.TAdoDbxDatasnapConnection).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307() {
                return new TAdoDbxDatasnapConnection();
            }
            /// <summary>
            /// The connection string goes unchanged to the matching constructor; nothing is parsed
            /// here.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] string ConnectionString) {
                return new TAdoDbxDatasnapConnection(ConnectionString);
            }
            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] ZaldeTix.TAdoDbxProviderFactory ConnectionFactory) {
                return new TAdoDbxDatasnapConnection(ConnectionFactory);
            }
        }
    }
}
