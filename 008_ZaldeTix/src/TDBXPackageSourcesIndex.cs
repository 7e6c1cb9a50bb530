/*
 * Byte constants give positions 0 to 3 for four fields, catalog name through definition.
 */
namespace ZaldeTix {
    public class TDBXPackageSourcesIndex {
        public const byte CatalogName = 0;
        
        public const byte SchemaName = 1;
        
        public const byte PackageName = 2;
        
        public const byte Definition = 3;
        
        /// <summary>
        /// Last shares Definition's value 3, the highest index.
        /// </summary>
        public const byte Last = 3;
    }
}
