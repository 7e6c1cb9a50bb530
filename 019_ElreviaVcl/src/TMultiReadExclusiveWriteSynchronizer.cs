/*
 * Supplies the class reference for TMultiReadExclusiveWriteSynchronizer, which implements
 * IReadWriteSync. ClassType stores its type handle and offers a single parameterless factory that
 * returns a new synchronizer as object, to be cast to the class or the interface. The static
 * constructor keeps the instance in afq, then forces the synchronizer's own type initializer.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl
{
    [TUnitName("Elrevia.Vcl.SysUtils")]
    public partial class TMultiReadExclusiveWriteSynchronizer : IReadWriteSync
    {
        
        [CLSCompliant(false),ComVisible(false)]
        public new partial class ClassType : ClassReference
        {
            
            public ClassType()
            {
                FInstanceTypeHandle = typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle;
            }
            static ClassType()
            {
                afq = new TMultiReadExclusiveWriteSynchronizer.ClassType();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMultiReadExclusiveWriteSynchronizer).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307()
            {
                object result = new TMultiReadExclusiveWriteSynchronizer();
                return result;
            }
        }
    }
}
