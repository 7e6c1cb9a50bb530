/*
 * Acts as a class reference for TSimpleDataSet. Its constructor records the instance type handle
 * and the parent metaclass handle, its static constructor publishes one instance as
 * TSimpleDataSet.MetaClass, and the overridden Create builds a dataset for the given owner.
 */
namespace Elrevia.Vcl
{
    using System;
    using System.Runtime.InteropServices;
    using ZaldeTix;
    using Elrevia.Vcl;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.SimpleDS")]
    public partial class TSimpleDataSet : TCustomClientDataSet
    {

        [System.CLSCompliant(false), ComVisible(false)]
        public class TSimpleDataSetClass : TCustomClientDataSet.TCustomClientDataSetClass
        {
            
            public TSimpleDataSetClass() : 
                    base()
            {
                this.FInstanceTypeHandle = typeof(TSimpleDataSet).TypeHandle;
                this.FClassParent = TCustomClientDataSet.TCustomClientDataSetClass.ClassHandle;
            }

            static TSimpleDataSetClass()
            {
                TSimpleDataSet.MetaClass = new TSimpleDataSetClass();
                // This comes after the assignment, so TSimpleDataSet's static initialisation, if
                // triggered here, finds MetaClass already set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSimpleDataSet).TypeHandle);
            }

            public override Object Create(System.ComponentModel.Component AOwner)
            {
                Object result = new TSimpleDataSet(AOwner);
                return result;
            }
        }
    }
}
