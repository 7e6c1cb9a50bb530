/*
 * Initialization module for the dialect configuration types: its static constructor initializes
 * only the base system unit before calling the empty InitModule, and ModuleTypes declares fields
 * for the element, collection and section types.
 */
using System.Runtime.CompilerServices;
namespace ZaldeTix.Units
{
    public sealed class DialectConfigurationSection
    {
        static DialectConfigurationSection()
        {
            // This is the shortest dependency list here; AdoMetaDataProvider and MetaDataLoader
            // both initialize this module.
            RuntimeHelpers.RunClassConstructor(typeof(DialectConfigurationSection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            InitModule();
        }
        public static void InitModule()
        {
        }
        private static class ModuleTypes
        {
            #region SV TMetaDataDialectElement
            internal static TMetaDataDialectElement TMetaDataDialectElement;
            #endregion
            #region SV TMetaDataDialectCollection
            internal static TMetaDataDialectCollection TMetaDataDialectCollection;
            #endregion
            #region SV TDialectConfigurationSection
            internal static TDialectConfigurationSection TDialectConfigurationSection;
            #endregion
        }
    }
}
