/*
 * XML binding for a platform definition: a <targetplatform> root with a key attribute and child
 * elements desc, displayname, outputdirectory and img.
 */
using System.Xml;
using System.Xml.Serialization;

namespace com.elrevia.cbuilder.build.platform.xml.targetplatform {
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class targetplatform {
        
        public string desc;
        
        public string displayname;
        
        public string outputdirectory;

        public string img;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key;
    }
}
