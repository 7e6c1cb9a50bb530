/*
 * Lets a driver supply a metadata reader and wraps it in metadata commands for connections that
 * match. Subclasses implement CreateMetaDataReader, may override GetProductName, and register
 * their class reference in the shared class registry. CreateCommand builds the reader and its
 * TDBXDataExpressProviderContext once per connection, stores the reader on the connection through
 * TDBXDriverHelp, and reuses it for later commands.
 */
namespace ZaldeTix
{
    using System;
    using Elrevia.Delphi;
    using ZaldeTix;

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataCommandFactory")]
    public abstract class TDBXMetaDataCommandFactory : TDBXCommandFactory
    {
        public abstract TDBXMetaDataReader CreateMetaDataReader();
        
        /// <summary>
        /// Registers the class under 'ZaldeTix.' plus its class name and records the calling
        /// assembly; a key already present is left as it is, so repeated calls do nothing.
        /// </summary>
        public static void RegisterMetaDataCommandFactory([System.Runtime.InteropServices.In][Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference ObjectClass)
        {
            TClassRegistry registry = ZaldeTix.TClassRegistry.GetClassRegistry(null);
            string name = "ZaldeTix." + Elrevia.Delphi.TObjectHelper.ClassName(ObjectClass);
            if ( !registry.HasClass(name) )
            {
                registry.RegisterClass(name, ObjectClass, System.Reflection.Assembly.GetCallingAssembly());
            }
        }
        
        /// <summary>
        /// Removes the registry entry under the same key that registration builds.
        /// </summary>
        public static void UnRegisterMetaDataCommandFactory([System.Runtime.InteropServices.In][Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference ObjectClass)
        {
            string name = "ZaldeTix." + Elrevia.Delphi.TObjectHelper.ClassName(ObjectClass);
            ZaldeTix.TClassRegistry.GetClassRegistry(null).UnregisterClass(name);
        }
        
        /// <summary>
        /// Returns null when GetProductName is non-empty and differs from the connection's product
        /// name.
        /// </summary>
        public override TDBXCommand CreateCommand(TDBXContext DbxContext, TDBXConnection Connection, TDBXCommand MorphicCommand)
        {
            TDBXCommand Result = default(TDBXCommand);
            TDBXMetaDataReader MetaDataReader = default(TDBXMetaDataReader);
            TDBXDataExpressProviderContext ProviderContext = default(TDBXDataExpressProviderContext);
            string P = GetProductName();
            if ( Elrevia.Delphi.Units.System.CompareStr(P, "") == 0 || Elrevia.Delphi.Units.System.CompareStr(P, Connection.ProductName) == 0 )
            {
                // Temporarily supporting plugins that don't also
                // have a .Net driver, so only allow 
                // those whose productname matches connection.productname
                MetaDataReader = TDBXDriverHelp.GetMetaDataReader(Connection) as ZaldeTix.TDBXMetaDataReader;
                // Only the first command on a connection reaches this block; the new reader and
                // its context are stored on the connection at the end of the block and found by
                // GetMetaDataReader on later calls.
                if ( MetaDataReader == null )
                {
                    MetaDataReader = CreateMetaDataReader();
                    ProviderContext = new TDBXDataExpressProviderContext();
                    ProviderContext.Connection = Connection;
                    ProviderContext.UseAnsiStrings = ZaldeTix.TDBXProviderContext.UseAnsiString(MetaDataReader.ProductName);
                    // Every product except the one named here gets RemoveIsNull, so its parameter
                    // IS NULL tests are folded into constants.
                    if ( Elrevia.Delphi.Units.System.CompareStr(MetaDataReader.ProductName, "BlackfishSQL") != 0 )
                    {
                        ProviderContext.RemoveIsNull = true;
                    }
                    MetaDataReader.Context = ProviderContext;
                    MetaDataReader.Version = Connection.ProductVersion;
                    TDBXDriverHelp.SetMetaDataReader(Connection, MetaDataReader);
                }
                Result = new TDBXMetaDataCommand(DbxContext, MorphicCommand, MetaDataReader);
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// The empty default matches every connection in CreateCommand; a subclass returns a
        /// product name to limit itself to connections reporting it.
        /// </summary>
        public virtual string GetProductName()
        {
            string Result = "";
            return Result;
        }
        
        /// <summary>The class reference the dialects' metadata command factories' class references
        /// (Oracle, Firebird, ASA ...) derive theirs from; its static instance is their parent link.
        /// Written from them: no file held it.</summary>
        public class MetaTDBXMetaDataCommandFactory : Elrevia.Delphi.ClassReference
        {
            public static readonly MetaTDBXMetaDataCommandFactory Instance = new MetaTDBXMetaDataCommandFactory();

            public MetaTDBXMetaDataCommandFactory()
            {
                // Points this class reference at the runtime type of TDBXMetaDataCommandFactory.
                FInstanceTypeHandle = typeof(TDBXMetaDataCommandFactory).TypeHandle;
            }
        }

        static TDBXMetaDataCommandFactory()
        {
            // Makes the unit class's static constructor run before this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataCommandFactory).TypeHandle);
        }
    }
}
