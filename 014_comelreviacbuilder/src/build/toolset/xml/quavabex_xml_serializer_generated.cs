/*
 * Maps XML tool descriptions onto plain objects that System.Xml.Serialization reads and writes
 * field by field. A tool root holds lists of commands, layout groups and settings. A layoutgroup
 * nests further layoutgroups, options, keyed params and one page-position block. paraminfotype and
 * layoutgroup extend platformConfigurableType, which adds a platform attribute. Each field's type
 * and attributes decide its XML form: bool fields paired with a *Specified flag, DefaultValue
 * members and integer-typed strings each follow serializer rules. Each class declares or inherits
 * a public MemberwiseClone that returns a shallow copy and a ToString routed through ObjectImpl.
 */
namespace com.elrevia.cbuilder.build.toolset.xml
{
    using System.Xml.Serialization;
    using System.ComponentModel;
    using com.ms.vjsharp.lang;
    using com.ms.vjsharp.cor;

    /// <summary>
    /// The arginfotype type.
    /// </summary>
    [XmlType(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class arginfotype
    {
        public string name;

        public string desc;

        /// <summary>
        /// On reading, XmlSerializer sets duplicatesSpecified to true only when a duplicates
        /// element is present. On writing, it emits duplicates only while that flag is true, so an
        /// explicit false and an absent element stay distinguishable. Code that assigns duplicates
        /// must also set the flag, or the value is dropped on output.
        /// </summary>
        public bool duplicates;

        [XmlIgnoreAttribute()]
        public bool duplicatesSpecified;

        public bool expand;

        [XmlIgnoreAttribute()]
        public bool expandSpecified;

        /// <summary>
        /// Held as text because xs:integer has no size bound, so values of any length round-trip
        /// without parsing into a fixed-width number; callers must parse upperlimit and lowerlimit
        /// themselves.
        /// </summary>
        [XmlElementAttribute(DataType="integer")]
        public string upperlimit;

        [XmlElementAttribute(DataType="integer")]
        public string lowerlimit;

        /// <summary>
        /// An array with a named XmlElement maps to repeated sibling valuelist elements with no
        /// wrapper; an empty document section leaves the field null rather than an empty array.
        /// </summary>
        [XmlElementAttribute("valuelist")]
        public string[] valuelist;

        public string preargsep;

        public string separator;

        /// <summary>
        /// XmlSerializer omits ismerge on output when it equals the DefaultValue, but never applies
        /// that default on input. An absent element reads as false only because the constructor set
        /// it.
        /// </summary>
        [DefaultValueAttribute(false)]
        public bool ismerge;

        [XmlIgnoreAttribute()]
        public bool ismergeSpecified;

        [DefaultValueAttribute(false)]
        public bool quote;

        [XmlIgnoreAttribute()]
        public bool quoteSpecified;

        [DefaultValueAttribute(false)]
        public bool quotespace;

        [XmlIgnoreAttribute()]
        public bool quotespaceSpecified;

        [XmlElementAttribute("quotechar")]
        public string[] quotechar;

        public bool split;

        [XmlIgnoreAttribute()]
        public bool splitSpecified;

        public bool useospathsep;

        [XmlIgnoreAttribute()]
        public bool useospathsepSpecified;

        [XmlAttributeAttribute()]
        public string type;

        [XmlAttributeAttribute(DataType="integer")]
        public string limit;

        /// <summary>
        /// Sets the three DefaultValue fields to match their attributes, so new objects and
        /// documents that omit these elements agree with what the serializer skips writing.
        /// </summary>
        public arginfotype()
        {
            this.ismerge = false;
            this.quote = false;
            this.quotespace = false;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            // The ObjectImpl.clone result is discarded; the returned object comes from
            // Object.MemberwiseClone, a shallow copy whose arrays such as valuelist and quotechar
            // are shared with the original.
            ObjectImpl.clone(this);
            return base.MemberwiseClone(); // Call base class clone method
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            // The as cast yields null instead of throwing if jloToString returns something other
            // than a string.
            return ObjectImpl.jloToString(this) as string;        
        }
    }

    /// <summary>
    /// XmlInclude lets the serializer accept paraminfotype and optioninfotype wherever this base
    /// type is declared, marking the concrete class with an xsi:type attribute.
    /// </summary>
    [XmlType(Namespace="http://www.elrevia.com/cbuilder/tool")]
    [XmlInclude(typeof(paraminfotype))]
    [XmlInclude(typeof(optioninfotype))]
    public class platformConfigurableType
    {
        /// <summary>
        /// Inherited by paraminfotype and layoutgroup, so each of their elements may carry a
        /// platform attribute.
        /// </summary>
        [XmlAttributeAttribute()]
        public string platform;

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            // Same shallow copy as the other classes; subclasses that declare no clone of their
            // own, such as paraminfotype and layoutgroup, reach this one.
            ObjectImpl.clone(this);
            return base.MemberwiseClone(); // Call base class clone method
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this) as string;
        }
    }

    [XmlType(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class paraminfotype : platformConfigurableType
    {
        public string name;

        public string desc;

        public bool skipempty;

        [XmlIgnoreAttribute()]
        public bool skipemptySpecified;

        public string presep;

        public string postsep;

        public string separator;

        public bool useospathsep;

        [XmlIgnoreAttribute()]
        public bool useospathsepSpecified;

        [DefaultValueAttribute(false)]
        public bool ismerge;

        [XmlIgnoreAttribute()]
        public bool ismergeSpecified;

        [XmlElementAttribute(DataType="integer")]
        public string upperlimit;

        [XmlElementAttribute(DataType="integer")]
        public string lowerlimit;

        [XmlElementAttribute("valuelist")]
        public string[] valuelist;

        public bool duplicates;

        [XmlIgnoreAttribute()]
        public bool duplicatesSpecified;

        public bool project;

        [XmlIgnoreAttribute()]
        public bool projectSpecified;

        public bool expand;

        [XmlIgnoreAttribute()]
        public bool expandSpecified;

        /// <summary>
        /// Repeated infoid and inputid elements each become one array entry, in document order.
        /// </summary>
        [XmlElementAttribute("infoid")]
        public string[] infoid;

        [XmlElementAttribute("inputid")]
        public string[] inputid;

        [DefaultValueAttribute(false)]
        public bool quote;

        [XmlIgnoreAttribute()]
        public bool quoteSpecified;

        [DefaultValueAttribute(false)]
        public bool quotespace;

        [XmlIgnoreAttribute()]
        public bool quotespaceSpecified;

        [XmlElementAttribute("quotechar")]
        public string[] quotechar;

        /// <summary>
        /// Unlike the other flags this one defaults to true, so only an explicit false is written
        /// out.
        /// </summary>
        [DefaultValueAttribute(true)]
        public bool showondefaultpropertypage;

        [XmlIgnoreAttribute()]
        public bool showondefaultpropertypageSpecified;

        public string classification;

        [XmlAttributeAttribute()]
        public string key;

        [XmlAttributeAttribute()]
        public string type;

        [XmlAttributeAttribute(DataType="integer")]
        public string limit;

        public paraminfotype() 
        {
            this.ismerge = false;
            this.quote = false;
            this.quotespace = false;
            // Without this line a new object would hold false, which differs from
            // DefaultValue(true) and would be serialized, and a document omitting the element
            // would read as false.
            this.showondefaultpropertypage = true;
        }
    }

    /// <summary>
    /// IsNullable=false means a layoutgroup root element is never written or accepted with xsi:nil.
    /// </summary>
    [XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [XmlType(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class layoutgroup : platformConfigurableType
    {
        public string name;

        public string desc;

        /// <summary>
        /// C# forbids a member named like its enclosing type, so the field carries a suffix while
        /// its element name stays layoutgroup; this array makes groups nest to any depth.
        /// </summary>
        [XmlElementAttribute("layoutgroup")]
        public layoutgroup[] layoutgroup1;

        [XmlElementAttribute("option")]
        public optionElement[] option;

        /// <summary>
        /// Each param element becomes a keyedStringType, with its key attribute and its text
        /// content kept separately.
        /// </summary>
        [XmlElementAttribute("param")]
        public keyedStringType[] param;

        [XmlElementAttribute("infoid")]
        public string[] infoid;

        [XmlElementAttribute("classification")]
        public string[] classification;

        public layoutpageinfo layoutinfo;

        [XmlAttributeAttribute()]
        public string key;

        [XmlAttributeAttribute()]
        public string grouptype;

        [XmlAttributeAttribute()]
        public string masterOptionKey;

        /// <summary>
        /// Serialized as an attribute rather than an element; the same Specified rule decides
        /// whether it is written.
        /// </summary>
        [XmlAttributeAttribute()]
        public bool displayNoneOption;

        [XmlIgnoreAttribute()]
        public bool displayNoneOptionSpecified;

        public layoutgroup() 
        {
        }
    }

    /// <summary>
    /// Declared in the settings namespace, unlike the tool-namespace types around it.
    /// </summary>
    [XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/settings")]
    public class optionElement
    {
        [XmlAttributeAttribute()]
        public string key;

        [XmlAttributeAttribute()]
        public string elementType;

        /// <summary>
        /// Integer-typed attribute held as a string, so indent needs parsing before use as a
        /// number.
        /// </summary>
        [XmlAttributeAttribute(DataType="integer")]
        public string indent;

        [XmlAttributeAttribute()]
        public bool breakbefore;

        [XmlIgnoreAttribute()]
        public bool breakbeforeSpecified;

        [XmlAttributeAttribute()]
        public bool breakafter;

        [XmlIgnoreAttribute()]
        public bool breakafterSpecified;

        /// <summary>
        /// XmlText maps the element's own text, so &lt;option key="a"&gt;b&lt;/option&gt; gives key
        /// "a" and Value "b".
        /// </summary>
        [XmlTextAttribute()]
        public string Value;

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone(); // Call base class clone method
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this) as string;
        }
    }

    [XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/settings")]
    public class keyedStringType
    {
        [XmlAttributeAttribute()]
        public string key;

        /// <summary>
        /// For &lt;param key="k"&gt;v&lt;/param&gt; this holds "v" while key holds "k"; an empty
        /// element leaves Value null or empty depending on the reader.
        /// </summary>
        [XmlTextAttribute()]
        public string Value;

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone(); // Call base class clone method
        }
        
        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this) as string;   
        }
    }

    [XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class layoutpageinfo
    {
        public string pagename;

        /// <summary>
        /// Position and size stay strings for the same unbounded xs:integer reason as the limits
        /// above.
        /// </summary>
        [XmlElementAttribute(DataType="integer")]
        public string x;

        [XmlElementAttribute(DataType="integer")]
        public string y;

        [XmlElementAttribute(DataType="integer")]
        public string width;

        [XmlElementAttribute(DataType="integer")]
        public string height;

        /// <summary>
        /// weightx and weighty pair with Specified flags, so 0 and an absent element can be told
        /// apart.
        /// </summary>
        public float weightx;

        [XmlIgnoreAttribute()]
        public bool weightxSpecified;

        public float weighty;

        [XmlIgnoreAttribute()]
        public bool weightySpecified;

        [XmlElementAttribute(DataType="integer")]
        public string itemsperrow;

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone(); // Call base class clone method
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this) as string;
        }
    }

    /// <summary>
    /// One of two root types here; a tool document is deserialized through this class.
    /// </summary>
    [XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [XmlType(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class tool
    {
        public string name;

        public string desc;

        /// <summary>
        /// Defaults to true; the constructor sets it so that an omitted element means enabled.
        /// </summary>
        [DefaultValueAttribute(true)]
        public bool toolenabled;

        [XmlIgnoreAttribute()]
        public bool toolenabledSpecified;

        public bool projecttool;

        [XmlIgnoreAttribute()]
        public bool projecttoolSpecified;

        [XmlElementAttribute("basecmd")]
        public basecmd[] basecmd;

        public string optionspecifier;

        public string optiondelimiter;

        public string img;

        [XmlElementAttribute("addtool")]
        public addtool[] addtool;

        [XmlElementAttribute("internaltooldefines")]
        public internaltooldefines[] internaltooldefines;

        [XmlElementAttribute("inputext")]
        public inputext[] inputext;

        [XmlElementAttribute("projecttype")]
        public projecttype[] projecttype;

        public outputparser outputparser;

        [XmlElementAttribute("optionparamgroup")]
        public optionparamgroup[] optionparamgroup;

        public string paramKeyOrder;

        public string optionKeyOrder;

        [XmlElementAttribute("layoutgroup")]
        public layoutgroup[] layoutgroup;

        /// <summary>
        /// The explicit Namespace puts setting elements in the settings namespace while the rest of
        /// tool stays in the tool namespace.
        /// </summary>
        [XmlElementAttribute("setting", Namespace="http://www.elrevia.com/cbuilder/settings")]
        public settingtype[] setting;

        [XmlAttributeAttribute()]
        public string key;

        public tool()
        {
            // Matches DefaultValue(true); without it a fresh tool would be disabled and would
            // write toolenabled as false.
            this.toolenabled = true;
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227076)]
        public virtual object MemberwiseClone()
        {
            // Shallow copy again, so the cloned tool shares its basecmd, layoutgroup and setting
            // arrays with the original.
            ObjectImpl.clone(this);
            return base.MemberwiseClone(); // Call base class clone method
        }

        [JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this) as string;
        }
    }
}
