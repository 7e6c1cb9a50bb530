/*
 * Translates property name/value pairs in both directions: externalizeProperty maps a name to its
 * external form and internalizeProperty does the reverse. Each call strips one leading "seq_" or
 * "col_" prefix and looks the bare name up in the EXT or INT table filled by the static
 * constructor. It then hands the pair to the registered translator, or to the default one, and
 * puts the prefix back. Translators that also implement TranslatorServiceEx receive the element
 * and choose by whether it is a reference and whether its project is UML15 or UML20. The default
 * translators share the sorted DSP list, and values of names in that list are rewritten as boolean
 * strings.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.DesignModel.DSModel.unified;

using Elrevia.Together.OpenAPI3.IDECore;

namespace Elrevia.Together.DesignModel.DSModel.Impl.unified {

    public abstract class PropertyTranslator {
    /** Dynamic Semantic Properties.*/
    private static string[] DSP;
    /// <summary>
    /// Keyed by the name given to externalizeProperty after prefix stripping; each value is a
    /// two-element Object[] holding the mapped name and a TranslatorService, or null to run the
    /// default externalizer on the mapped name.
    /// </summary>
    private static Hashtable EXT;
    /// <summary>
    /// Same layout as EXT but consulted by internalizeProperty.
    /// </summary>
    private static Hashtable INT;
    /// <summary>
    /// Default inbound translator: keeps the name and rewrites the value only for names listed in
    /// DSP.
    /// </summary>
    private class DefaultInternalizer: TranslatorService  {
        private static DefaultInternalizer _instance;
        /// <summary>
        /// Created on first call and reused for every later call.
        /// </summary>
        public static TranslatorService getInstance() {
            if (_instance==null) _instance = new DefaultInternalizer();
            return _instance;
        }
        protected DefaultInternalizer() {
            //Hidden to ensure factory use.
        }
        public String[] translate(String inName, String inValue) {
            String[] translation = new String[2] {inName, inValue};
            // BinarySearch needs DSP sorted, which the static constructor does after filling it; a
            // negative index means the name is not in DSP and the pair is returned unchanged.
            int index = Array.BinarySearch(DSP, inName);
            if (index>=0 && index<DSP.Length) { //This property is dynamic
                // Example: ("$imported", "0") becomes ("$imported", null), while ("$imported",
                // "yes") or a null value becomes ("$imported", "True").
                if (inValue == "false" || inValue == "False" || inValue == "0"){
                    translation[1] = null;
                } else {
                    translation[1] = Boolean.TrueString;
                }
            }
            return translation;
        }
    }
    /// <summary>
    /// For a non-reference element in a UML20 project, prepends "@" before the default
    /// internalizing; otherwise the name is left bare.
    /// </summary>
    private class Uml20Internalizer: DefaultInternalizer, TranslatorServiceEx {
        public String[] translate(String inName, String inValue, IDSElement dsElement){
            if (!dsElement.IsReference && DSUtils.getUmlVersionProject(dsElement) == Elrevia.Together.OpenAPI3.IDECore.Project.UMLVersion.UML20) {
                inName = "@" + inName;
            }
            return translate(inName, inValue);
        }
    }
    private class AddMonkeyExternalizer15: DefaultInternalizer, TranslatorServiceEx {
        public String[] translate(String inName, String inValue, IDSElement dsElement){
            if (!dsElement.IsReference && DSUtils.getUmlVersionProject(dsElement) == Elrevia.Together.OpenAPI3.IDECore.Project.UMLVersion.UML15) {
                inName = "@" + inName;
            }
            return translate(inName, inValue);
        }
    }
    /// <summary>
    /// Default outbound translator: keeps the name and normalizes the value only for names listed
    /// in DSP.
    /// </summary>
    private class DefaultExternalizer: TranslatorService {
        private static DefaultExternalizer _instance;
        public static TranslatorService getInstance() {
            if (_instance==null) _instance = new DefaultExternalizer();
            return _instance;
        }
        protected DefaultExternalizer() {
            //Hidden to ensure factory use.
        }
        public String[] translate(String inName, String inValue) {
            String[] translation = new String[2] {inName, inValue};
            int index = Array.BinarySearch(DSP, inName);
            if (index>=0 && index<DSP.Length) { //This property is dynamic
                // Boolean.TrueString is "True", so "1", "True" and the empty string all become
                // "true".
                if (inValue == "1" || inValue == Boolean.TrueString || inValue == ""){
                    translation[1] = ConversionUtil.getBooleanString(true);
                } else if (inValue == "0" || inValue == null) {
                    translation[1] = null;
                } else {
                    // Any other value goes through ConversionUtil: "false" or "False" give
                    // "false", while "yes" or "no" give "true".
                    translation[1] = ConversionUtil.getBooleanString(inValue);
                }
            }
            return translation;
        }
    }
    private class Uml20Externalizer: DefaultExternalizer, TranslatorServiceEx {
        public String[] translate(String inName, String inValue, IDSElement dsElement){
            if (!dsElement.IsReference && DSUtils.getUmlVersionProject(dsElement) == Elrevia.Together.OpenAPI3.IDECore.Project.UMLVersion.UML20) {
                // Drops the first character, which is the "@" of the EXT keys this translator is
                // registered under, so "@Foo" becomes "Foo" for non-reference UML20 elements.
                inName = inName.Substring(1);
            }
            return translate(inName, inValue);
        }
    }
    /// <summary>
    /// For non-reference UML20 elements, renames "text_only" to "textOnly"; the value then passes
    /// through the default externalizer.
    /// </summary>
    private class TextOnlyExternalizer: DefaultExternalizer, TranslatorServiceEx {
        public String[] translate(String inName, String inValue, IDSElement dsElement){
            if (!dsElement.IsReference && DSUtils.getUmlVersionProject(dsElement) == Elrevia.Together.OpenAPI3.IDECore.Project.UMLVersion.UML20) {
                inName = "textOnly";
            }
            return translate(inName, inValue);
        }
    }
    /// <summary>
    /// Registered under "textOnly": for non-reference UML20 elements the name becomes "text_only",
    /// otherwise it stays "textOnly".
    /// </summary>
    private class TextOnlyInternalizer: DefaultInternalizer, TranslatorServiceEx {
        public String[] translate(String inName, String inValue, IDSElement dsElement){
            if (!dsElement.IsReference && DSUtils.getUmlVersionProject(dsElement) == Elrevia.Together.OpenAPI3.IDECore.Project.UMLVersion.UML20) {
                inName = "text_only";
            }
            return translate(inName, inValue);
        }
    }
    /// <summary>
    /// Reduces any value to "0" or "1": only "false", "False", "0", "Undirected" and "Automatic"
    /// give "0"; everything else, including null, gives "1".
    /// </summary>
    private class LinkDirectedInternalizer: TranslatorService {
        public String[] translate(String inName, String inValue) {
            String[] translation = new String[2] {inName, inValue};
            if (inValue == "false" || inValue == "False" || inValue == "0" || inValue == "Undirected" || inValue == "Automatic"){
                translation[1] = "0";
            } else {
                translation[1] = "1";
            }
            return translation;
        }
    }
    /// <summary>
    /// "UserSize" is not in DSP, so the default externalizer leaves the value unchanged and only
    /// the name is replaced.
    /// </summary>
    public class UserSizeExternalizer: TranslatorService {
        public String[] translate(String inName, String inValue) {
            String[] translation = DefaultExternalizer.getInstance().translate(inName, inValue);
             translation[0] = "bounds_setted_by_user";
            return translation;
        }
    }
    public class UserSizeInternalizer: TranslatorService {
        public String[] translate(String inName, String inValue) {
            String[] translation = new String[2] {"UserSize", inValue};
            try {
                // Boolean.Parse ignores case and surrounding whitespace, so " TRUE " becomes
                // "True"; "1" or "yes" throw a FormatException and end up as "False".
                translation[1] = (inValue == null)? Boolean.FalseString: Boolean.Parse(inValue.Trim()).ToString();
            } catch (Exception) {
                translation[1] = Boolean.FalseString;
            }
            return translation;
        }
    }
    private class ShortcutExternalizer: TranslatorService {
        public String[] translate(String inName, String inValue) {
            // The returned name is null, so a caller receives only a value: "true" or null.
            String[] translation = new String[2] {null, null};
            translation[1] = ConversionUtil.getBoolean(inValue)? ConversionUtil.getBooleanString(true): null;
            return translation;
        }
    }
    private class ShortcutInternalizer: TranslatorService {
        public String[] translate(String inName, String inValue) {
            String[] translation = new String[2] {"IsShortcut", null};
            // Value becomes "True" unless ConversionUtil reads it as false, in which case it is
            // null.
            translation[1] = ConversionUtil.getBoolean(inValue)? Boolean.TrueString: null;
            return translation;
        }
    }
    private class NamePropertyInternalizer: TranslatorService {
        public String[] translate(String inName, String inValue) {
            // Returns two name/value pairs in one four-element array, giving the same value to
            // both "$name" and "Name".
            String[] translation = new String[4] {"$name", inValue, "Name", inValue};
            return translation;
        }
    }
    /// <summary>
    /// name must not be null, since StartsWith is called on it; dsElement is dereferenced only by
    /// TranslatorServiceEx translators.
    /// </summary>
    public static String[] externalizeProperty(String name, String value, IDSElement dsElement) {
        String[] translation = {name, value};
        String seq = null;
        // Only one prefix is removed: "seq_col_X" is looked up as "col_X".
        if (name.StartsWith("seq_")) {
            name = name.Substring("seq_".Length);
            seq = "seq_";
        } else if (name.StartsWith("col_")) {
            name = name.Substring("col_".Length);
            seq = "col_";
        }
        if (EXT.ContainsKey(name)) {
            Object[] inst = EXT[name] as Object[];
            translation[0] = inst[0] as String;
            // When a translator is registered, its returned name replaces the mapped name set
            // above; it receives the unmapped name, so it must choose the output name itself, as
            // UserSizeExternalizer does.
            if (inst[1] != null){
                if (inst[1] is TranslatorServiceEx){
                    translation = ((TranslatorServiceEx)inst[1]).translate(name, value, dsElement);
                } else {
                    TranslatorService tr = inst[1] as TranslatorService;
                    translation = tr.translate(name, value);
                }
            } else {
                // With no translator, the mapped name is what gets translated, so "IsShortcut"
                // becomes "$imported" and its value is normalized because "$imported" is in DSP.
                translation = DefaultExternalizer.getInstance().translate(translation[0], value);
            }
        } else {
            TranslatorService tr = DefaultExternalizer.getInstance();
            translation = tr.translate(name, value);
        }
        // Example: "seq_UserSize" is looked up as "UserSize", translated to
        // "bounds_setted_by_user" and returned as "seq_bounds_setted_by_user".
        if (seq != null) {
            translation[0] = seq + translation[0];
        }
        return translation;
    }
    /// <summary>
    /// Mirror of externalizeProperty using INT and DefaultInternalizer, with the same prefix
    /// handling and translator dispatch.
    /// </summary>
    public static String[] internalizeProperty(String name, String value, IDSElement dsElement) {
        String[] translation = {name, value};
        String seq = null;
        if (name.StartsWith("seq_")) {
            name = name.Substring("seq_".Length);
            seq = "seq_";
        } else if (name.StartsWith("col_")) {
            name = name.Substring("col_".Length);
            seq = "col_";
        }
        if (INT.ContainsKey(name)) {
            Object[] inst = INT[name] as Object[];
            translation[0] = inst[0] as String;
            if (inst[1] != null){
                if (inst[1] is TranslatorServiceEx){
                    translation = ((TranslatorServiceEx)inst[1]).translate(name, value, dsElement);
                } else {
                    TranslatorService tr = inst[1] as TranslatorService;
                    translation = tr.translate(name, value);
                }
            } else {
                // Example: "$imported" maps to "IsShortcut", which is not in DSP, so the value is
                // returned as given.
                translation = DefaultInternalizer.getInstance().translate(translation[0], value);
            }
        } else {
            TranslatorService tr = DefaultInternalizer.getInstance();
            translation = tr.translate(name, value);
        }
        if (seq != null) {
            translation[0] = seq + translation[0];
        }
        return translation;
    }
    /// <summary>
    /// Explicit mappings are added before the reserved-property loop so that its ContainsKey checks
    /// skip them; Hashtable.Add throws on a duplicate key.
    /// </summary>
    static PropertyTranslator() {
        DSP = new String[] {"$imported", "$defaultDiagram"};
        EXT = new Hashtable();
        INT = new Hashtable();

			// UserSize and IsShortcut are paired in both tables so that each direction undoes the
			// other's renaming.
			EXT.Add("UserSize", new Object[] {"bounds_setted_by_user", new UserSizeExternalizer()});
			EXT.Add("IsShortcut", new Object[] {"$imported", null});
			INT.Add("bounds_setted_by_user", new Object[] {"UserSize", new UserSizeInternalizer()});
			INT.Add("$imported", new Object[] {"IsShortcut", null});

        INT.Add("$sync_condition", new Object[] {"@syncCondition", null});
        INT.Add("@directed", new Object[] {"@directed", new LinkDirectedInternalizer()});
        INT.Add("PreCondition", new Object[] {"@preconditions", null});
        INT.Add("PostCondition", new Object[] {"@postconditions", null});
        INT.Add("@0utput", new Object[] {"@output", null});
        INT.Add("@text_only", new Object[] {"text_only", null});
        INT.Add("textOnly", new Object[] {"text_only", new TextOnlyInternalizer()});
        INT.Add("@Alias", new Object[] {"Alias", null});
        EXT.Add("text_only", new Object[] {"text_only", new TextOnlyExternalizer()});
        INT.Add("@defaultValue", new Object[] {"defaultValue", null});
        EXT.Add("defaultValue", new Object[] {"defaultValue", new AddMonkeyExternalizer15()});
        INT.Add("parameter_direction", new Object[] {"@direction", null});
        INT.Add("@parameter_direction", new Object[] {"@direction", null});
        INT.Add("clientDerived", new Object[] {"@clientIsDerived", null});
        INT.Add("@clientDerived", new Object[] {"@clientIsDerived", null});
        INT.Add("supplierDerived", new Object[] {"@supplierIsDerived", null});
        INT.Add("@supplierDerived", new Object[] {"@supplierIsDerived", null});
        INT.Add("@showCircle", new Object[] {"showCircle", null});
        INT.Add("@mod__interface", new Object[] {"mod__interface", null});

        // Only the inbound metaclass mapping is registered; the name stays "$metaclass" and only
        // the value is swapped.
        INT.Add("$metaclass", new Object[] {"$metaclass", Metaclassizer.newInternalizer()});

        INT.Add("__req", new Object[] {"@__req", null});
        // The mapped name is "__req", which mirrors the INT entry above.
        EXT.Add("@__req", new Object[] {"@__req".Substring(1), new Uml20Externalizer()});


        // Must run before any translate call, because both default translators binary-search DSP.
        Array.Sort(DSP);
        // The reserved properties are copied into an ArrayList and then into a String array so
        // they can be indexed.
        String[] prop = (String[])new ArrayList(Elrevia.Together.InternalAPI.Util.PropertyUtils.GetReservedProperties()).ToArray(typeof(String));
        String key;
        for (int i = 0; i < prop.Length; i++) {
            key = prop[i].Substring(1);
            // Only "@"-prefixed names not yet covered in either table get generic entries;
            // "@text_only", "@defaultValue" and "@Alias" are kept out so that their explicit
            // mappings above decide.
            if (prop[i].StartsWith("@") && key != "text_only" && key != "defaultValue" && key != "Alias"
                && !INT.ContainsKey(key) && !EXT.ContainsKey(prop[i])) {
                switch (prop[i]) {
                    case "@ExecutionTime":
                    case "@SequenceNumber":
                    case "@Creation":
                    case "@Destruction":
                    case "@Arguments":
                    case "@Return":
                    case "@ReturnArrow":
                    case "@Iteration":
                    case "@Synchronization":
                    case "@NonatomicDelivery":
                    case "@OperationId":
                    case "@OperationClass":
                    case "@branchingAnchorUid":
                    case "@ChainNumber":
                    case "@OrderNumber":
                    case "@StmtOrderNumber":
                    case "@PredecessorUin":
                    case "@StatementType":
                    case "@StatementExpression":
                    case "@CaliberRmReq":
                    case "@persistent":
                    case "@Destructed":
                    case "@Constructed":
                    case "@ViewType":
                        // These names always map to their "@" form, whatever the element or UML
                        // version, through the default internalizer.
                        INT.Add(key, new Object[] {prop[i], null});
                        break;
                    default:
                        // Every other name gains "@" only for non-reference UML20 elements.
                        INT.Add(key, new Object[] {prop[i], new Uml20Internalizer()});
                        break;
                }
                // Outbound, "@Foo" loses its "@" only for non-reference UML20 elements, mirroring
                // the Uml20Internalizer entry.
                EXT.Add(prop[i], new Object[] {prop[i].Substring(1), new Uml20Externalizer()});
            }
        }
    }
    /// <summary>
    /// Loose boolean parsing used by the translators: anything that is not null and not a listed
    /// false string counts as true.
    /// </summary>
    public abstract class ConversionUtil {
        private static StringCollection _trueStrings;
        private static StringCollection _falseStrings;
        private static String[] TRUE_STRINGS = new String[] {"true", "1", "yes"};
        private static String[] FALSE_STRINGS = new String[] {"false", "False", "0"};
        /// <summary>
        /// Static field initializers run before the static constructor body, so these arrays are
        /// filled by the time the collections are built from them.
        /// </summary>
        private static String TRUE_STRING = TRUE_STRINGS[0];
        private static String FALSE_STRING = "false";
        static ConversionUtil() {
            _trueStrings = new StringCollection();
            _falseStrings = new StringCollection();
            for (int i=0; i<TRUE_STRINGS.Length; i++) {
                _trueStrings.Add(TRUE_STRINGS[i]);
            }
            for (int i=0; i<FALSE_STRINGS.Length; i++) {
                _falseStrings.Add(FALSE_STRINGS[i]);
            }
        }
        public static bool getBoolean(String value) {
            bool isTrue = true;
            // StringCollection.Contains compares case-sensitively, so "FALSE", "no" and "" all
            // count as true here.
            if (value == null || _falseStrings.Contains(value)) {
                isTrue = false;
            }
            return isTrue;
        }
        public static String getBooleanString(bool value) {
            if (!value) {
                return FALSE_STRING;
            } else {
                return TRUE_STRING;
            }
        }
        public static String getBooleanString(String likeBoolean) {
            return getBooleanString(getBoolean(likeBoolean));
        }

    }
    /// <summary>
    /// Swaps metaclass identifiers between two naming schemes using a pair of lookup tables built
    /// once.
    /// </summary>
    public abstract class Metaclassizer {
        private static Hashtable _defToMocho;
        private static Hashtable _mochoToDef;
        /// <summary>
        /// Flat list of pairs: each even entry is a default id and the following odd entry is its
        /// counterpart.
        /// </summary>
        private static Object[] METACLASS = new Object[] {"AnonymousObjectNode20", "ObjectNode20"};
        static Metaclassizer() {
            _defToMocho = new Hashtable();
            _mochoToDef = new Hashtable();
            Object defaultMetaclassId;
            Object mochoMetaclassId;
            // Halving the length gives one iteration per pair, filling the forward and reverse
            // tables together.
            for(int i=0; i<METACLASS.Length/2; i++) {
                defaultMetaclassId = METACLASS[2*i];
                mochoMetaclassId = METACLASS[2*i+1];
                _defToMocho.Add(defaultMetaclassId, mochoMetaclassId);
                _mochoToDef.Add(mochoMetaclassId, defaultMetaclassId);
            }
        }
        private class MetaclassExternalizer: TranslatorService {
            public String[] translate(String inName, String inValue) {
                String[] translation = new String[2] {inName, inValue};
                // Values with no table entry are returned unchanged.
                String newValue = (String)_defToMocho[inValue];
                if (newValue != null) {
                    translation[1] = newValue;
                }
                return translation;
            }
        }
        private class MetaclassInternalizer: TranslatorService {
            public String[] translate(String inName, String inValue) {
                String[] translation = new String[2] {inName, inValue};
                // A null value skips the lookup and passes through unchanged; "ObjectNode20"
                // becomes "AnonymousObjectNode20".
                String newValue = (inValue == null)? null: (String)_mochoToDef[inValue];
                if (newValue != null) {
                    translation[1] = newValue;
                }
                return translation;
            }
        }
        public static TranslatorService newExternalizer() {
            return new MetaclassExternalizer();
        }
        public static TranslatorService newInternalizer() {
            return new MetaclassInternalizer();
        }

    }
    private class ViewAsClassInternalizer: DefaultInternalizer, TranslatorServiceEx {
        public String[] translate(String inName, String inValue, IDSElement dsElement){
            if (dsElement.IsReference && DSUtils.getUmlVersionProject(dsElement) == Elrevia.Together.OpenAPI3.IDECore.Project.UMLVersion.UML20) {
                // Example: for a UML20 reference, "true" gives ("$circleView", "false") and null
                // gives ("$circleView", "true").
                String[] translation = new String[2] {"$circleView", ConversionUtil.getBooleanString(!ConversionUtil.getBoolean(inValue))};
                return translation;
            }
            return translate(inName, inValue);
        }
    }
    private class ViewAsClassExternalizer: DefaultExternalizer, TranslatorServiceEx {
        public String[] translate(String inName, String inValue, IDSElement dsElement){
            // UML20 references get the negated value under "view_as_class"; UML15 references get
            // "showCircle" with the value normalized but not negated; all other elements fall back
            // to the default externalizer.
            if (dsElement.IsReference && DSUtils.getUmlVersionProject(dsElement) == Elrevia.Together.OpenAPI3.IDECore.Project.UMLVersion.UML20) {
                String[] translation = new String[2] {"view_as_class", ConversionUtil.getBooleanString(!ConversionUtil.getBoolean(inValue))};
                return translation;
            } else if (dsElement.IsReference && DSUtils.getUmlVersionProject(dsElement) == Elrevia.Together.OpenAPI3.IDECore.Project.UMLVersion.UML15) {
                String[] translation = new String[2] {"showCircle", ConversionUtil.getBooleanString(inValue)};
                return translation;
            }
            return translate(inName, inValue);
        }
    }
    }
}
