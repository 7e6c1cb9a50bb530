/*
 * Gives DbxDataSource a nested factory that works in two steps. Its static constructor stores one
 * shared instance in ClassInstance and then forces DbxDataSource's own static initialization. Its
 * Create overloads each build a DbxDataSource from the same arguments and return it typed as
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.CodeDom;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace ZaldeTix
{
    [TUnitName("ZaldeTix.AdoDbxClientProvider")]
    public partial class DbxDataSource : SqlDataSource
    {
        [ComVisible(false), CLSCompliant(false)]
        public class __Delphi__Constructors__ : Elrevia.Delphi.TDelphiClass
        {
            public __Delphi__Constructors__()
            {
                FInstanceTypeHandle = typeof(DbxDataSource).TypeHandle;
            }
            /// <summary>
            /// ClassInstance is assigned before RunClassConstructor, so it is already set when
            /// DbxDataSource's static constructor runs. RunClassConstructor does nothing if that
            /// constructor has already run.
            /// </summary>
            static __Delphi__Constructors__()
            {
                ClassInstance = new ZaldeTix.DbxDataSource.__Delphi__Constructors__();
                RuntimeHelpers.RunClassConstructor(typeof(DbxDataSource).TypeHandle);
            }
            /// <summary>
            /// The result is typed object, so callers must cast it back to DbxDataSource.
            /// </summary>
            public virtual object Create()
            {
                object Result = new DbxDataSource ();
                return Result;
            }
            public virtual object Create(string ConnectionString, string SelectCommand)
            {
                object Result = new DbxDataSource (ConnectionString, SelectCommand);
                return Result;
            }
            public virtual object Create(string ProviderName, string ConnectionString, string SelectCommand)
            {
                object Result = new DbxDataSource (ProviderName, ConnectionString, SelectCommand);
                return Result;
            }
        } // __Delphi__Constructors__
    } // DbxDataSource
} // ZaldeTix
