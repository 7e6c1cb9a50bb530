/*
 * Collects the string keys under which element properties are stored, as public constants only,
 * with no behavior. Tagged-value keys start with "[TV]", and link-end keys add "[Client]" or
 * "[Supplier]" after it, so one key name exists once per end, as in CLIENT_ORDERED and
 * SUPPLIER_ORDERED. Many keys come in pairs: the underscore-prefixed constant holds the bare name
 * and the plain one adds "[TV]", as _BODY "Eco.Body" and BODY "[TV]Eco.Body". Other keys start
 * with "@" or "$", or carry no prefix at all.
 */
namespace Elrevia.Together.EcoBase {
    public class EcoPropertySet {
        /// <summary>
        /// Each literal below that begins with this text repeats it in full, so changing it here
        /// alters no other constant. Because these are const fields, assemblies that use them keep
        /// the old values until recompiled.
        /// </summary>
        public const string TAG_VALUE_PREFIX = "[TV]";
        /// <summary>
        /// Equals TAG_VALUE_PREFIX followed by the Client role name from EcoConstants.LinkRole, so
        /// a client key is this prefix plus the bare key, as "[TV][Client]" + "Eco.Ordered" gives
        /// CLIENT_ORDERED.
        /// </summary>
        public const string TAG_VALUE_PREFIX_CLIENT = "[TV][Client]";
        public const string TAG_VALUE_PREFIX_SUPPLIER = "[TV][Supplier]";
        /// <summary>
        /// These four keys begin with "@" instead of a tagged-value prefix and tell client from
        /// supplier by name alone.
        /// </summary>
        public const string CLIENT_VISIBILITY = "@clientVisibility";
        public const string SUPPLIER_VISIBILITY = "@supplierVisibility";
        public const string CLIENT_STEREOTYPE = "@clientStereotype";
        public const string SUPPLIER_STEREOTYPE = "@supplierStereotype";
        /// <summary>
        /// These link-end keys carry no prefix; NAVIGABLE names no end, while the rest come as one
        /// key per end.
        /// </summary>
        public const string NAVIGABLE = "Navigable";
        public const string CLIENT_NAVIGABLE = "ClientNavigable";
        public const string SUPPLIER_NAVIGABLE = "SupplierNavigable";
        public const string CLIENT_LINK_TYPE = "ClientLinkType";
        public const string SUPPLIER_LINK_TYPE = "SupplierLinkType";
        public const string CLIENT_HAS_USER_CODE = "ClientHasUserCode";
        public const string SUPPLIER_HAS_USER_CODE = "SupplierHasUserCode";
        public const string CLIENT_EFFECTIVE_NAME = "ClientEffectiveName";
        public const string SUPPLIER_EFFECTIVE_NAME = "SupplierEffectiveName";
        /// <summary>
        /// From here each client key matches a supplier key that differs only in the role bracket,
        /// and each bare name also appears below with just "[TV]", as CLIENT_DELETE_ACTION and
        /// DELETE_ACTION both end in "Eco.DeleteAction".
        /// </summary>
        public const string CLIENT_COLUMN_NAME = "[TV][Client]Eco.ColumnName";
        public const string SUPPLIER_COLUMN_NAME = "[TV][Supplier]Eco.ColumnName";
        public const string CLIENT_DEFAULT_REGION_MODE = "[TV][Client]Eco.DefaultRegionMode";
        public const string SUPPLIER_DEFAULT_REGION_MODE = "[TV][Supplier]Eco.DefaultRegionMode";
        public const string CLIENT_DELETE_ACTION = "[TV][Client]Eco.DeleteAction";
        public const string SUPPLIER_DELETE_ACTION = "[TV][Supplier]Eco.DeleteAction";
        public const string CLIENT_LINK_FETCH_STRATEGY = "[TV][Client]Eco.LinkFetchStrategy";
        public const string SUPPLIER_LINK_FETCH_STRATEGY = "[TV][Supplier]Eco.LinkFetchStrategy";
        public const string CLIENT_DERIVATION_OCL = "[TV][Client]Eco.DerivationOCL";
        public const string SUPPLIER_DERIVATION_OCL = "[TV][Supplier]Eco.DerivationOCL";
        public const string CLIENT_EMBED = "[TV][Client]Eco.Embed";
        public const string SUPPLIER_EMBED = "[TV][Supplier]Eco.Embed";
        public const string CLIENT_FORMER_NAMES = "[TV][Client]Eco.FormerNames";
        public const string SUPPLIER_FORMER_NAMES = "[TV][Supplier]Eco.FormerNames";
        public const string CLIENT_ORDERED = "[TV][Client]Eco.Ordered";
        public const string SUPPLIER_ORDERED = "[TV][Supplier]Eco.Ordered";
        public const string CLIENT_SAVE_ACTION = "[TV][Client]Eco.SaveAction";
        public const string SUPPLIER_SAVE_ACTION = "[TV][Supplier]Eco.SaveAction";
        /// <summary>
        /// Underscore names hold the key without "[TV]", so removing the four-character
        /// TAG_VALUE_PREFIX from BODY yields exactly _BODY.
        /// </summary>
        public const string _BODY = "Eco.Body";
        public const string BODY = "[TV]Eco.Body";
        public const string _PRECONDITION = "Eco.Precondition";
        public const string PRECONDITION = "[TV]Eco.Precondition";
        public const string _IS_STATE_ATTRIBUTE = "Eco.IsStateAttribute";
        public const string IS_STATE_ATTRIBUTE = "[TV]Eco.IsStateAttribute";
        public const string _IS_TRIGGER = "Eco.IsTrigger";
        public const string IS_TRIGGER = "[TV]Eco.IsTrigger";
        public const string REPRESENTATION = "[TV]Eco.Representation";
        public const string STATE_ATTRIBUTE = "[TV]Eco.StateAttribute";
        public const string TABLE_MAPPING = "[TV]Eco.TableMapping";
        public const string TABLE_NAME = "[TV]Eco.TableName";
        public const string DEF_STRING_REPRESENTATION = "[TV]Eco.DefaultStringRepresentation";
        public const string DERIVATION_EXPRESSIONS = "[TV]Eco.DerivationExpressions";
        public const string VERSIONED = "[TV]Eco.Versioned";
        public const string OPTIMISTIC_LOCKING = "[TV]Eco.OptimisticLocking";
        public const string GENERATE_DEFAULT_REGION = "[TV]Eco.GenerateDefaultRegion";
        /// <summary>
        /// PERSISTENCE and DERIVED follow the tag prefix with a lowercase name and no "Eco." part,
        /// unlike their neighbours.
        /// </summary>
        public const string PERSISTENCE = "[TV]persistence";
        public const string _FORMER_NAMES = "Eco.FormerNames";
        public const string FORMER_NAMES = "[TV]Eco.FormerNames";
        public const string REGION_DEFINITIONS = "[TV]Eco.RegionDefinitions";
        public const string LENGTH = "[TV]Eco.Length";
        public const string ALLOW_NULL = "[TV]Eco.AllowNULL";
        public const string DELAYED_FETCH = "[TV]Eco.DelayedFetch";
        public const string _COLUMN_NAME = "Eco.ColumnName";
        public const string COLUMN_NAME = "[TV]Eco.ColumnName";
        public const string PMAPPER = "[TV]Eco.PMapper";
        public const string _DERIVATION_OCL = "Eco.DerivationOCL";
        public const string DERIVATION_OCL = "[TV]Eco.DerivationOCL";
        public const string DERIVED_SETTABLE = "[TV]Eco.DerivedSettable";
        public const string DEFAULT_DB_VALUE = "[TV]Eco.DefaultDBValue";
        public const string DERIVED = "[TV]derived";
        public const string _DEFAULT_REGION_MODE = "Eco.DefaultRegionMode";
        public const string DEFAULT_REGION_MODE = "[TV]Eco.DefaultRegionMode";
        public const string _DELETE_ACTION = "Eco.DeleteAction";
        public const string DELETE_ACTION = "[TV]Eco.DeleteAction";
        public const string _LINK_FETCH_STRATEGY = "Eco.LinkFetchStrategy";
        public const string LINK_FETCH_STRATEGY = "[TV]Eco.LinkFetchStrategy";
        public const string _EMBED = "Eco.Embed";
        public const string EMBED = "[TV]Eco.Embed";
        public const string _ORDERED = "Eco.Ordered";
        public const string ORDERED = "[TV]Eco.Ordered";
        public const string _SAVE_ACTION = "Eco.SaveAction";
        public const string SAVE_ACTION = "[TV]Eco.SaveAction";
        /// <summary>
        /// These six keys hold the "Eco." name with no "[TV]" prefix and have no prefixed twin in
        /// this class.
        /// </summary>
        public const string VISIBILITY = "Eco.Visibility";
        public const string HAS_USER_CODE = "Eco.HasUserCode";
        public const string INTERFACES = "Eco.Interfaces";
        public const string IS_QUERY = "Eco.IsQuery";
        public const string PLURAL_SUFFIX = "Eco.PluralSuffix";
        public const string EFFECTIVE_NAME = "Eco.EffectiveName";
        public const string DATABASE = "[TV]Eco.Database";
        /// <summary>
        /// The last keys use "$" or "@" markers; TRIGGER and EFFECT add a double underscore after
        /// "@", unlike GUARD.
        /// </summary>
        public const string ENTRY_ACTION = "$entryActivity";
        public const string EXIT_ACTION = "$exitActivity";
        public const string TRIGGER = "@__trigger";
        public const string GUARD = "@guard";
        public const string EFFECT = "@__effect";
        public const string XML_IMPORTED = "$referenced";
    }
}
