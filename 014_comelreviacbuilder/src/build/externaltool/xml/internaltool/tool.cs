/*
 * Maps an internal tool element. It has a key attribute, a toolsetkey child read as a single
 * string, and repeated inputext children.
 */
using System;
using com.ms.vjsharp.cor;
using System.Xml.Serialization;
namespace com.elrevia.cbuilder.build.externaltool.xml.internaltool{
  [XmlRoot(Namespace="", IsNullable=false)]
  public class tool {
    [XmlElement(Type=typeof(inputext), ElementName="inputext")]
    public inputext[] inputext;
    /// <summary>
    /// The external tool form collects toolsetkey into an array, but here it is held as one string.
    /// </summary>
    public string toolsetkey;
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
