/*
 * Registers the Firebird metadata command factory's class reference with
 * TDBXMetaDataCommandFactory when the unit class is first used, and unregisters it at
 * finalization. The Meta class follows the same pattern as the other class references in this
 * document: a singleton, a type handle, a parent link and a factory method.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitName("ZaldeTix.DBXFirebirdReadOnlyMetaData")]
    public partial class TDBXFirebirdMetaDataCommandFactory : TDBXMetaDataCommandFactory
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaTDBXFirebirdMetaDataCommandFactory : TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory
        {
            public static MetaTDBXFirebirdMetaDataCommandFactory Instance;

            public MetaTDBXFirebirdMetaDataCommandFactory()
            {
                FInstanceTypeHandle = typeof(TDBXFirebirdMetaDataCommandFactory).TypeHandle;
                FClassParent = TDBXMetaDataCommandFactory.MetaTDBXMetaDataCommandFactory.Instance;
            }

            static MetaTDBXFirebirdMetaDataCommandFactory()
            {
                Instance = new MetaTDBXFirebirdMetaDataCommandFactory();
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                object Result;
                Result = new TDBXFirebirdMetaDataCommandFactory();
                return Result;
            }
        }
    }
}

namespace ZaldeTix.Units
{
    public sealed class DBXFirebirdReadOnlyMetaData
    {
        static DBXFirebirdReadOnlyMetaData()
        {
            // A static constructor runs at most once, so this registration happens once, on first
            // use of the class; only a direct call to Initialization registers again. Register and
            // unregister pass the same Instance, so the two calls match.
            Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            Initialization();
        }

        public static void Finalization()
        {
            TDBXMetaDataCommandFactory.UnRegisterMetaDataCommandFactory(TDBXFirebirdMetaDataCommandFactory.MetaTDBXFirebirdMetaDataCommandFactory.Instance);
        }

        public static void Initialization()
        {
            TDBXMetaDataCommandFactory.RegisterMetaDataCommandFactory(TDBXFirebirdMetaDataCommandFactory.MetaTDBXFirebirdMetaDataCommandFactory.Instance);
        }
    }
}
