/*
 * XmlSerializer mappings for the external tool configuration. desc and name each carry text plus
 * an xs:language lang attribute. platform carries a key attribute and repeated outputext and
 * cleanexts elements.
 */
namespace com.elrevia.cbuilder.build.externaltool.xml.externaltool
{
    using System.Xml.Serialization;
	
    [System.Xml.Serialization.XmlRootAttribute("desc", Namespace="", IsNullable=false)]
    public class desc 
	{ 
        [XmlAttributeAttribute(DataType="language")]
        public string lang;
		
        [XmlTextAttribute()]
        public string Value;
    }

    [System.Xml.Serialization.XmlRootAttribute("name", Namespace="", IsNullable=false)]
    public class name 
	{
        [XmlAttributeAttribute(DataType="language")]
        public string lang;
		
        [XmlTextAttribute()]
        public string Value;
    }

    [System.Xml.Serialization.XmlRootAttribute("platform", Namespace="", IsNullable=false)]
    public class platform {
		
        /// <summary>
        /// Declared without a wrapper element, so each outputext child element maps to one array
        /// entry.
        /// </summary>
        [XmlElementAttribute("outputext")]
        public string[] outputext;
		
        [XmlElementAttribute("cleanexts")]
        public string[] cleanexts;
		
        [XmlAttributeAttribute()]
        public string key;
    }
}
