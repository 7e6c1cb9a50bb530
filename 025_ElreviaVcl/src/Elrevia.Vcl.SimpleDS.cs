/*
 * Acts as a class reference for TInternalSQLDataSet, building instances through virtual Create
 * calls without naming the type. Its static constructor publishes one instance as
 * TInternalSQLDataSet.MetaClass, then forces the dataset type's own static initialisation.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using ZaldeTix;
    using Elrevia.Vcl;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SimpleDS")]
    public partial class TInternalSQLDataSet : TCustomSQLDataSet
    {

        [System.CLSCompliant(false), ComVisible(false)]
        public class TInternalSQLDataSetClass : TCustomSQLDataSet.TCustomSQLDataSetClass
        {
            
            public TInternalSQLDataSetClass() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(TInternalSQLDataSet).TypeHandle;
                this.FClassParent = TCustomSQLDataSet.TCustomSQLDataSetClass.ClassHandle;
            }

            static TInternalSQLDataSetClass()
            {
                TInternalSQLDataSet.MetaClass = new TInternalSQLDataSetClass();
                // This comes after the MetaClass assignment, so the dataset's static
                // initialisation, if it runs here, already sees the metaclass set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInternalSQLDataSet).TypeHandle);
            }

            public override Object Create(System.ComponentModel.Component AOwner)
            {
                Object result = new TInternalSQLDataSet(AOwner);
                return result;
            }

            /// <summary>
            /// This added overload is not an override, and it passes the TDBXReader straight to the
            /// matching dataset constructor.
            /// </summary>
            public virtual Object Create(System.ComponentModel.Component AOwner, ZaldeTix.TDBXReader DBXReader)
            {
                Object result = new TInternalSQLDataSet(AOwner, DBXReader);
                return result;
            }
        }
    }
}
