/*
 * Maps the tool description vocabulary onto public fields for XmlSerializer, all in the tool
 * namespace. The classes cover added tool references and output parsing, where an outputparser
 * lists class names and patterns, and each pattern pairs language-tagged regular expressions with
 * named, numbered capture groups. They also cover per-platform commands, output and clean
 * extensions per project type or input extension, and option and parameter descriptions. Repeated
 * elements bind to arrays without wrapper elements, and optional bool elements use the
 * serializer's Specified convention.
 */
using System.Xml.Serialization;
using System.ComponentModel;

namespace com.elrevia.cbuilder.build.toolset.xml {
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class internaltooldefines {
        /// <summary>
        /// Names the platform these defines apply to; the defines themselves are the element's text
        /// content.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string platform;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class addtool {
        /// <summary>
        /// Both attributes are optional strings, and a missing one leaves its field null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string file;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resource;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class regexpression {
        /// <summary>
        /// Each expression carries a language code, so a pattern's array can hold variants tagged
        /// with different languages.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="language")]
        public string lang;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class groupdescriptor {
        public string groupname;
        
        /// <summary>
        /// The integer typing applies to the XML value only; the field stays a string and must be
        /// parsed before it can serve as a group number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string groupindex;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class pattern {
        /// <summary>
        /// Expressions and group descriptors are read from separate runs of sibling elements;
        /// nothing in the mapping ties their counts together.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("regexpression")]
        public regexpression[] regexpression;
        
        [System.Xml.Serialization.XmlElementAttribute("groupdescriptor")]
        public groupdescriptor[] groupdescriptor;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class outputparser {
        [System.Xml.Serialization.XmlElementAttribute("classname")]
        public string[] classname;
        
        [System.Xml.Serialization.XmlElementAttribute("pattern")]
        public pattern[] pattern;
    }
    
    /// <summary>
    /// As a document root this class is named command, matching the element name basecmd uses for
    /// its command entries.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("command", Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class PlatformStringType {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string platform;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class basecmd {
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string[] name;
        
        /// <summary>
        /// Each command entry carries a platform attribute, so one basecmd can hold a command
        /// string per platform.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("command")]
        public PlatformStringType[] command;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key;
    }
    
    /// <summary>
    /// The C# name differs from the platform class of the toolset vocabulary, which shares this C#
    /// namespace, while XmlType and XmlRoot still give it the XML name platform in the tool
    /// namespace.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("platform", Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute("platform", Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class platform1 {
        [System.Xml.Serialization.XmlElementAttribute("outputext")]
        public string[] outputext;
        
        [System.Xml.Serialization.XmlElementAttribute("cleanexts")]
        public string[] cleanexts;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class projecttype {
        /// <summary>
        /// Uses the same platform1 type as inputext, keyed here by project type instead of by input
        /// extension.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("platform")]
        public platform1[] platform;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class inputext {
        [System.Xml.Serialization.XmlElementAttribute("platform")]
        public platform1[] platform;
        
        /// <summary>
        /// ext is the only attribute; the per-platform data comes from the nested platform
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ext;
    }
    
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elrevia.com/cbuilder/tool", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class optionparamgroup {
        [System.Xml.Serialization.XmlElementAttribute("option")]
        public optioninfotype[] option;
        
        [System.Xml.Serialization.XmlElementAttribute("param")]
        public paraminfotype[] param;
    }
    
    /// <summary>
    /// Unmarked fields map to single child elements named after the field, in the tool namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elrevia.com/cbuilder/tool")]
    public class optioninfotype : platformConfigurableType {
        public string name;
        
        public string desc;
        
        public string disabled;
        
        public string enabled;
        
        public bool argrequired;
        
        /// <summary>
        /// By the serializer's Specified convention, this flag is set on read when an argrequired
        /// element is present and on write decides whether it is emitted; when absent, argrequired
        /// reads as false, and defenabled and project follow the same pattern.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool argrequiredSpecified;
        
        public bool defenabled;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defenabledSpecified;
        
        public bool project;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool projectSpecified;
        
        /// <summary>
        /// infoid and inputid collect repeated sibling elements of those names.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("infoid")]
        public string[] infoid;
        
        [System.Xml.Serialization.XmlElementAttribute("inputid")]
        public string[] inputid;
        
        public string classification;
        
        public string dependentof;
        
        [System.Xml.Serialization.XmlElementAttribute("internaltooldefines")]
        public internaltooldefines[] internaltooldefines;
        
        public arginfotype arg;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showondefaultpropertypageSpecified;
        
        /// <summary>
        /// A missing element leaves this at its initializer true with the Specified flag false; on
        /// write the element appears only when that flag is set, and the DefaultValue of true also
        /// lets the serializer leave out a true value.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool showondefaultpropertypage = true;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key;
    }
}
