/*
 * Declares, as an abstract base over TDBXPlatformTypeNames, what a provider context must supply:
 * running SQL with named string parameters into table storage, creating table or row storage for a
 * metadata collection, transaction control, and vendor property lookup. Every member is abstract,
 * so each concrete context defines all of this behaviour itself.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    
    public abstract class TDBXProviderContext : TDBXPlatformTypeNames {
        
        public abstract TDBXTableStorage ExecuteQuery([System.Runtime.InteropServices.InAttribute()] string Sql, [System.Runtime.InteropServices.InAttribute()] string[] ParameterNames, [System.Runtime.InteropServices.InAttribute()] string[] ParameterValues);
        
        /// <summary>
        /// Identifies the collection by both index and name; CreateRowStorage takes the same three
        /// arguments but returns row storage instead.
        /// </summary>
        public abstract TDBXTableStorage CreateTableStorage(int MetaDataCollectionIndex, [System.Runtime.InteropServices.InAttribute()] string MetaDataCollectionName, [System.Runtime.InteropServices.InAttribute()] TDBXColumnDescriptor[] Columns);
        
        public abstract TDBXRowStorage CreateRowStorage(int MetaDataCollectionIndex, [System.Runtime.InteropServices.InAttribute()] string MetaDataCollectionName, [System.Runtime.InteropServices.InAttribute()] TDBXColumnDescriptor[] Columns);
        
        public abstract void StartSerializedTransaction();
        
        public abstract void StartTransaction();
        
        public abstract void Commit();
        
        public abstract void Rollback();
        
        public abstract string GetVendorProperty([System.Runtime.InteropServices.InAttribute()] string Name);
    }
}
