/*
 * Builds metadata commands for a connection. CreateCommand first looks for a metadata reader
 * already stored on the extended connection. If there is none, it asks the subclass's
 * CreateMetaDataReader for one, sets up its provider context and version, and stores it on the
 * connection so later commands share it. RegisterMetaDataCommandFactory adds a factory class to
 * the object-factory class registry.
 */
namespace ZaldeTix
{
    using System;
    using System.Runtime.InteropServices;
    using ZaldeTix;
    using ZaldeTix.Common;
    using ZaldeTix.Schema;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;

    [TUnitName("ZaldeTix.DBXMetaDataCommandFactory")]
    public abstract class TDBXMetaDataCommandFactory : TDBXCommandFactory
    {
        /// <summary>
        /// Each concrete factory supplies its own reader here; CreateCommand calls it only when the
        /// connection holds no reader yet.
        /// </summary>
        public abstract TDBXMetaDataReader CreateMetaDataReader();

        public static void RegisterMetaDataCommandFactory([In, TAliasType(typeof(TClass))] TClass ObjectClass)
        {
            TClassRegistry ClassRegistry;
            string ClassName;
            // The class is registered under "ZaldeTix." followed by its class name, in the
            // object factory namespace.
            ClassName = "ZaldeTix." + TObjectHelper.ClassName(ObjectClass);
            ClassRegistry = TClassRegistry.GetClassRegistry(TClassRegistry.TConstants.ObjectFactoryNameSpace);
            ClassRegistry.RegisterClass(ClassName, ObjectClass);
        }

        public override TDBXCommand CreateCommand(TDBXContext DbxContext, TDBXConnection Connection, TDBXCommand MorphicCommand)
        {
            TDBXCommand Result;
            TDBXMetaDataReader MetaDataReader;
            TDBXConnectionEx ConnectionEx;
            ConnectionEx = (Connection is TDBXConnectionEx) ? ((TDBXConnectionEx)Connection) : null;
            // A reader stored on the connection by an earlier call is reused as is, which skips
            // the setup block below.
            MetaDataReader = (ConnectionEx.MetaDataReader is TDBXMetaDataReader) ? ((TDBXMetaDataReader)ConnectionEx.MetaDataReader) : null;
            TDBXDataExpressProviderContext Ctx;
            if (MetaDataReader == null)
            {
                MetaDataReader = CreateMetaDataReader();
                Ctx = new TDBXDataExpressProviderContext();
                Ctx.Connection = Connection;
                // The product name is compared without regard to case. For BlackfishSQL both
                // UseAnsiStrings and RemoveIsNull are set to true; for any other product
                // UseAnsiStrings is false and RemoveIsNull is left untouched.
                Ctx.UseAnsiStrings = string.Compare(MetaDataReader.ProductName, "BlackfishSQL", true) == 0;
                if (string.Compare(MetaDataReader.ProductName, "BlackfishSQL", true) == 0)
                    Ctx.RemoveIsNull = true;
                MetaDataReader.Context = Ctx;
                MetaDataReader.Version = ((TDBXConnectionEx)Connection).ProductVersion;
                // Storing the reader here is what lets the next CreateCommand on this connection
                // take the reuse path.
                ConnectionEx.MetaDataReader = MetaDataReader;
            }
            Result = new TDBXMetaDataCommand(DbxContext, MorphicCommand, MetaDataReader);
            return Result;
        }
    }
}
