/*
 * Declares the class reference for the InterBase metadata command factory and registers it with
 * TDBXMetaDataCommandFactory when the unit initializes. The unit's static constructor initializes
 * the reader units, passes Finalization to AddFinalization, then runs Initialization. The
 * reference u that Initialization registers is the same one Finalization unregisters.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

    [TUnitName("ZaldeTix.DBXInterbaseReadOnlyMetaData")]
    public partial class TDBXInterbaseMetaDataCommandFactory : TDBXMetaDataCommandFactory
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MetaTDBXInterbaseMetaDataCommandFactory : TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory
        {
            public MetaTDBXInterbaseMetaDataCommandFactory()
            {
                FInstanceTypeHandle = typeof(TDBXInterbaseMetaDataCommandFactory).TypeHandle;
                FClassParent = TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory.Instance;
            }

            static MetaTDBXInterbaseMetaDataCommandFactory()
            {
                // Creates u before running the outer static constructor; the unit's Initialization
                // and Finalization both pass this object.
                u = new TDBXInterbaseMetaDataCommandFactory.MetaTDBXInterbaseMetaDataCommandFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TDBXInterbaseMetaDataCommandFactory).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object Result;
                // Builds a new factory on each call; registration passes the class reference, not
                // an instance.
                Result = new TDBXInterbaseMetaDataCommandFactory();
                return Result;
            }
        }
    }
}

namespace ZaldeTix.Units
{
    using System.Runtime.CompilerServices;
    using Elrevia.Delphi;

    public sealed class DBXInterbaseReadOnlyMetaData
    {

        // static field init
        static DBXInterbaseReadOnlyMetaData()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseReadOnlyMetaData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataCommandFactory).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DBXInterbaseMetaDataReader).TypeHandle);
            // Passed to AddFinalization before Initialization registers the factory, so the
            // unregistration handler is already in place.
            Elrevia.Delphi.Units.System.AddFinalization(new _FinalizeHandler(Finalization));
            DBXInterbaseReadOnlyMetaData.Initialization();
        }
        // end of static field init

        public static void Finalization()
        {
            // Must pass the same object that Initialization registered, u.
            TDBXMetaDataCommandFactory.UnRegisterMetaDataCommandFactory(TDBXInterbaseMetaDataCommandFactory.MetaTDBXInterbaseMetaDataCommandFactory.u);
        }

        public static void Initialization()
        {
            TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXInterbaseMetaDataCommandFactory.MetaTDBXInterbaseMetaDataCommandFactory.u);
        }
    }
}
