/*
 * Maps one external tool element. Repeated name, desc, toolsetkey, projecttype and inputext
 * children each fill an array. Fields without attributes read child elements of the same name, and
 * key is read from an attribute.
 */
using System;
using com.ms.vjsharp.cor;
using System.Xml.Serialization;
namespace com.elrevia.cbuilder.build.externaltool.xml.externaltool{
  [XmlRoot(Namespace="", IsNullable=false)]
  public class tool {
    [XmlElement(Type=typeof(name), ElementName="name")]
    public name[] name;
    [XmlElement(Type=typeof(desc), ElementName="desc")]
    public desc[] desc;
    /// <summary>
    /// Plain fields with no attribute map to child elements named after the field; a missing
    /// element leaves the string null.
    /// </summary>
    public string img;
    public string toolenabled;
    public string toolcategory;
    [XmlElement(Type=typeof(string), ElementName="toolsetkey")]
    public string[] toolsetkey;
    [XmlElement(Type=typeof(projecttype), ElementName="projecttype")]
    public projecttype[] projecttype;
    [XmlElement(Type=typeof(inputext), ElementName="inputext")]
    public inputext[] inputext;
    public bool projecttool;
    /// <summary>
    /// XmlSerializer writes projecttool only when this flag is true, and sets the flag on reading
    /// when a projecttool element is present; the flag is never an element itself.
    /// </summary>
    [XmlIgnore]
    public bool projecttoolSpecified;
    public string commandline;
    [XmlAttribute]
    public string key;
    [JavaFlags(0x408004), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
    public virtual object MemberwiseClone() {
      com.ms.vjsharp.lang.ObjectImpl.clone((System.Object)(this));
      return base.MemberwiseClone();
    }
    [JavaFlags(0x408001)]
    public override string ToString() {
      return com.ms.vjsharp.lang.ObjectImpl.jloToString((System.Object)(this));
    }
  }
}
