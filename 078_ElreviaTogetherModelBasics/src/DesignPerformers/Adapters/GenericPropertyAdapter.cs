/*
 * Exposes one generic parameter of a design element as a property with subproperties for the
 * parameter's name and for the uin bound to it. GenericDesignParameterPropertyAdapter reads and
 * rewrites the element's "$generic_parameters_text" value, a comma-separated list of name{uin}
 * entries. Its getSubproperties wraps GenericPropertyAdapter instances keyed "$g$name" and
 * "$g$spec" in a PropertyMapAdapter. Each GenericPropertyAdapter forwards reads, checks and writes
 * to its host by its own property name. PropertyEnumerationAdapter walks the map's values, so the
 * base getValue can render all subproperties as one string.
 */
using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Entity=Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.Together.ModelBasics.DesignPerformers.Adapters
{
	/// <summary>
	/// Base for a generic parameter property whose name, bound value and constraint are reached
	/// through four abstract properties, each paired with a check that says whether a new value may
	/// be set.
	/// </summary>
	public abstract class BaseGenericParameterPropertyAdapter : PropertyAdapter
	{
		public BaseGenericParameterPropertyAdapter(string name, string value, Element element) : base(name, value, element) { }
        // Naive implementation of the method. One which should be implemented either already exists, or should derive its own.
		public override string getValue() {
			// Renders each subproperty as [name:value] inside "sub-map:{...}", e.g.
			// "sub-map:{[$g$name:T][$g$spec:a]}" when the map yields those two entries in that
			// order.
			StringBuilder b = new StringBuilder("sub-map:{");
			PropertyEnumeration e = getSubproperties().properties();
			while (e.hasMoreElements()) {
				Property p = (Property) e.next();
				b.AppendFormat("[{0}:{1}]", p.getName(), p.getValue());
			}
			b.Append("}");
			return b.ToString();
		}
		public abstract bool canSetParameterName(String name);
		public abstract bool canSetParameterValue(String uin);
		public abstract bool canSetConstraintText(String text);
		public abstract bool canSetConstraintUin(String uin);
		public abstract String ParameterName{ get; set; }
		public abstract String ParameterValue{ get; set; }
		public abstract String ParameterConstraintText{ get; set; }
		public abstract String ParameterConstraintUin{ get; set; }
	}
	
	public class GenericDesignParameterPropertyAdapter : BaseGenericParameterPropertyAdapter {

              
        /// <summary>
        /// Matches one entry: a word-character name, a brace-delimited uin containing no closing
        /// brace, and an optional trailing comma; for "T{a},U{b}" it yields the pairs T/a and U/b.
        /// </summary>
        private static readonly String strToParseParameter = "(?<param>\\w+)\\{(?<uin>([^}])+)\\},?";
        private static readonly Regex rexToParseParameter = new Regex(strToParseParameter);
        private readonly String parameterName;
        private readonly IDSElement dsElement;

        /// <summary>
        /// The property is named "$generic_parameters" with no value or element of its own. The
        /// parameter name is fixed once here from the first entry of the given text, and the
        /// element is kept for later reads and writes of the full parameter list.
        /// </summary>
        internal GenericDesignParameterPropertyAdapter ( IDSElement dsElement, string parameter ): 
			base("$generic_parameters", null, null)
		{
			this.dsElement = dsElement;
            parameterName = getParameterName(parameter);
        }
		/// <summary>
		/// Builds a fresh map on each call; the subproperty adapters hold only their name and this
		/// host, so their values are read through the host when getValue is called.
		/// </summary>
		public override PropertyMap getSubproperties () {
            Property n = new GenericPropertyAdapter("$g$name", this);
            Property s = new GenericPropertyAdapter("$g$spec", this); // type spec refers to this parameter
			String[] names = new String[] {"$g$name", "$g$spec"};
            return new PropertyMapAdapter(names, new Property[] { n, s });
		}
		public override bool canSetConstraintText (string text) {
			return false;
		}
		public override bool canSetConstraintUin (string uin){
			return false;
		}
		public override bool canSetParameterName (string name) {
			return false;
		}
		public override bool canSetParameterValue (string uin) {	
			bool result = false;				
			return result;
		}
		public override String ParameterConstraintText { 
			get { return null; }
			set { return; }
		}
		public override String ParameterConstraintUin {
			get { return null; }
			set { return; }
		}
		/// <summary>
		/// The setter does nothing, so the name stays what the constructor parsed.
		/// </summary>
		public override String ParameterName { 
			get { return parameterName; }
			set { return; }
		}
		public override String ParameterValue {
			get { return getParameterValue(); }
			set { setParameterValue(value); }
		}
		/// <summary>
		/// Scans the element's full parameter text and returns the uin of the first entry whose
		/// name equals this parameter's name, or null when none does; with "T{a},U{b}" and name U
		/// the result is "b".
		/// </summary>
		protected virtual String getParameterValue() {
			String result = null;
            String allParameters = dsElement.getProperty("$generic_parameters_text");
            for (Match match=rexToParseParameter.Match(allParameters); match.Success; match=match.NextMatch()) {
                String param = match.Result("${param}");
                if ( param == parameterName ) {
                    result = match.Result("${uin}");
                    break;
                } 
            }
			return result;
		}
		/// <summary>
		/// Rebuilds the whole parameter text with this parameter's uin replaced by the given value
		/// and stores it on the element; with "T{a},U{b}", name U and value "c" the stored text
		/// becomes "T{a},U{c}". Every entry sharing the name is replaced, and text the pattern does
		/// not match is not carried over.
		/// </summary>
		protected virtual String setParameterValue(String uinvalue)
		{
            // Not the best.
            ArrayList parameters = new ArrayList();
            ArrayList parameterUins = new ArrayList();
            String allParameters = dsElement.getProperty("$generic_parameters_text");
            for (Match match=rexToParseParameter.Match(allParameters); match.Success; match=match.NextMatch()) {
                String param = match.Result("${param}");
                String uin = match.Result("${uin}");
                if ( param != null && uin != null) {
                    parameters.Add(param);
                    if (param==parameterName) {
                        parameterUins.Add(uinvalue);
                    } else{
                        parameterUins.Add(uin);
                    }
                }
            }
            // Entries are joined with commas and no trailing comma; the doubled braces in the
            // format emit literal braces around each uin.
            StringBuilder newParameters = new StringBuilder();
            for (int i=0; i < parameters.Count; i++) {
                if (i>0) {
                    newParameters.Append(",");
                }
                newParameters.AppendFormat("{0}{{{1}}}", parameters[i], parameterUins[i]);
            }
            String result = newParameters.ToString();
            dsElement.setProperty("$generic_parameters_text", result);
            return result;
		}
        /// <summary>
        /// Takes the name of the first matching entry, e.g. "T" from "T{x}", or null when the text
        /// holds no entry.
        /// </summary>
        protected virtual String getParameterName(String propertyText) {
            String result = null;
            Match match = rexToParseParameter.Match(propertyText);
            if (match.Success) {
                result = match.Result("${param}");
            }
			return result;
		}           
    }
    /// <summary>
    /// A subproperty whose value lives in its host; the name chosen at construction ("$g$name",
    /// "$g$spec", "$g$constraint" or "$g$constraint_refuin") selects which host member each call
    /// reaches.
    /// </summary>
    public class GenericPropertyAdapter : PropertyAdapter {
	
        private readonly BaseGenericParameterPropertyAdapter host;
        public GenericPropertyAdapter (String name, BaseGenericParameterPropertyAdapter host) : 
			base(name, null, null) { this.host = host; }
        /// <summary>
        /// A null or unrecognized name gives null.
        /// </summary>
        public override String getValue() {
            String name = getName();
            if ( name != null ) {
                switch ( name ) {
                    case "$g$name":
                        return host.ParameterName;
                    case "$g$constraint":
                        return host.ParameterConstraintText;
                    case "$g$constraint_refuin":
                        return host.ParameterConstraintUin;
                    case "$g$spec":
                        return host.ParameterValue;
                }
            }
			return null;
        }
        /// <summary>
        /// An unrecognized name cannot be set.
        /// </summary>
        public override bool canSetValue (String newValue) {
            String name = getName();
            switch ( name ) {
                case "$g$name":
                    return host.canSetParameterName(newValue);
                case "$g$spec":
                    return host.canSetParameterValue(newValue);
                case "$g$constraint":
                    return host.canSetConstraintText(newValue);
                case "$g$constraint_refuin":
                    return host.canSetConstraintUin(newValue);
            }
            return false;		
        }	
        /// <summary>
        /// A write under an unrecognized name changes nothing.
        /// </summary>
        public override void setValue(String newValue) {
            String name = getName();
            switch ( name ) {
                case "$g$name":
                    host.ParameterName = newValue;
                    break;
                case "$g$spec":
                    host.ParameterValue = newValue;
                    break;
                case "$g$constraint":
                    host.ParameterConstraintText = newValue;
                    break;
                case "$g$constraint_refuin":
                    // Any exception from setting the constraint uin is caught here, so this write
                    // does not raise.
                    try { host.ParameterConstraintUin = newValue;
					} catch ( Exception ) {}
                    break;
            }
        }
    }
 
    /// <summary>
    /// A map over a fixed set of named properties; lookup goes by exact name, the setters return
    /// false or null, and addProperty throws.
    /// </summary>
    public class PropertyMapAdapter : PropertyMap {

        public PropertyMapAdapter ( String[] names, Property[] properties ) {
            // Names and properties are paired by index, so both arrays must have the same length;
            // a repeated name keeps the last property given for it.
            if ( names.Length != properties.Length ) throw new ArgumentOutOfRangeException("|names| must be equal to |properties|");
			for ( int i=0; i < names.Length; i++ ) {
				this.dict[names[i]] = (Property)properties[i];
            }
        }
		public  String getPropertyValue (String propertyName) {
            // An unknown name, like a stored null, gives null.
            Property p = getProperty(propertyName);
			return p == null ? null : p.getValue();
		}
		/// <summary>
		/// TryGetValue leaves p null for an unknown name, so a miss returns null instead of
		/// throwing.
		/// </summary>
		public  Property getProperty (String propertyName) {
			Property p;
			this.dict.TryGetValue(propertyName, out p);
			return p;
		}
		public  bool hasProperty (String propertyName) {
			return false;
		}
		public  bool hasPropertyValue (String propertyName, String propertyValue) {
			return false;
		}
		/// <summary>
		/// Each call starts a new enumeration over the current values.
		/// </summary>
		public PropertyEnumeration properties() {
            return new PropertyEnumerationAdapter(dict);
		}
		public ICollection  propertyNames () {
			return dict.Keys;
		}
		public PropertyEnumeration properties (String propertyName) {
			return new PropertyEnumerationAdapter(dict);
		}
		public bool canSetPropertyValue (String propertyName, String propertyValue) {
			return false;
		}
		public Property setPropertyValue (String propertyName, String propertyValue) {
			return null;
		}
		public bool canAddProperty (String propertyName, String propertyValue) {
			return false;
		}
		public Property addProperty (
		  String propertyName, 
		  String propertyValue
		){
			throw new Exception("The method or operation is not implemented.");
		}

        private Dictionary<String, Property> dict = new Dictionary<string, Property>();
    }  
    /// <summary>
    /// A lookahead enumerator: it holds the next value ready, and notEmpty records whether such a
    /// value exists.
    /// </summary>
    class PropertyEnumerationAdapter : PropertyEnumeration, Enumeration 
    {
        private IEnumerator<Property> dict;
        private ICollection map;
        private bool notEmpty;

        /// <summary>
        /// Advances once up front so hasMoreElements is correct before the first next call; for an
        /// empty dictionary notEmpty starts false.
        /// </summary>
        public PropertyEnumerationAdapter ( Dictionary<String, Property> dict ) {
            this.map = dict.Values;
            this.dict = map.GetEnumerator() as IEnumerator<Property>;
            this.notEmpty = this.dict.MoveNext();
        }
	    /// <summary>
	    /// Returns the current value, then the finally block advances; a map of two values yields
	    /// both, hasMoreElements turns false after the second, and further calls return null.
	    /// </summary>
	    public Property next () {
           
            try {
                return (this.notEmpty == true ? this.dict.Current : null);
            } finally {
                this.notEmpty = this.dict.MoveNext();
            }
	    }
        public bool hasMoreElements () {
		    return notEmpty;
	    }
	    public object nextElement () {
	        return next();
	    }
	    public void Reset() 
	    {
            this.dict.Reset();
	    }
	    public int getCount() 
	    {
	        throw new Exception("The method or operation is not implemented.");
	    }
        public ICollection Collection {
            get {
               return this.map;
            }
        }
    }
}
