/*
 * Nested class ch gives run-time type information for TAdoDbxDatasnapConnection. Its constructor
 * records that type's handle and takes the TAdoDbxConnection meta instance as parent. Its static
 * constructor stores one ch in gg and then forces the connection type's static initialization. The
 * three __n44d8890f883820620ec58307 overloads build a connection with no argument, from a
 * connection string or from a provider factory, and return it as object.
 */
using System;

namespace ZaldeTix
{
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.AdoDbxDatasnapClientProvider")]
    public partial class TAdoDbxDatasnapConnection : TAdoDbxConnection
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ch : TAdoDbxConnection.MetaTAdoDbxConnection
        {
            public ch()
            {
                FInstanceTypeHandle = typeof(TAdoDbxDatasnapConnection).TypeHandle;
                FClassParent = TAdoDbxConnection.MetaTAdoDbxConnection.Instance;
            }

            static ch()
            {
                gg = new TAdoDbxDatasnapConnection.ch();
                // This makes sure the connection type's static setup has run before any instance
                // is built through ch; the runtime runs a class constructor at most once.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAdoDbxDatasnapConnection).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new ZaldeTix.TAdoDbxDatasnapConnection();
                return result;
            }

            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] string ConnectionString)
            {
                object result = new ZaldeTix.TAdoDbxDatasnapConnection(ConnectionString);
                return result;
            }

            public virtual object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] ZaldeTix.TAdoDbxProviderFactory ConnectionFactory)
            {
                object result = new ZaldeTix.TAdoDbxDatasnapConnection(ConnectionFactory);
                return result;
            }
        }
    }
}
