/*
 * Gives the data reader table storage a nested ClassReflect whose Create builds the storage from a
 * command and a reader, and whose instance constructor links to the abstract table storage's
 * reflect object as its parent.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using Elrevia.Delphi;
using System.Data;
using System.Data.Common;

namespace ZaldeTix
{
    using CultureInfo = System.Globalization.CultureInfo;

    [TUnitNameAttribute("ZaldeTix.DataReaderTableStorage")]
    public partial class TDataReaderTableStorage : TAbstractTableStorage
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        new public partial class ClassReflect : TAbstractTableStorage.ClassReflect
        {
            #region methods

            /// <summary>
            /// Command and Reader are passed on in that order, with no null check at this level.
            /// </summary>
            public virtual Object Create(IDbCommand Command, 
                IDataReader Reader)
            {
                return new TDataReaderTableStorage(Command, Reader);
            }

            #endregion

            static ClassReflect()
            {
                _TBCLReflect_ = new ClassReflect();
                RuntimeHelpers.RunClassConstructor(typeof(TDataReaderTableStorage).
                    TypeHandle);
            }

            public ClassReflect()
            {
                FInstanceTypeHandle = typeof(TDataReaderTableStorage).TypeHandle;
                FClassParent = TAbstractTableStorage.ClassReflect._TBCLReflect_;
            }
        }
    }
}
