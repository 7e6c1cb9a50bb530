/*
 * Maps an inputext element for internal tools. Its ext attribute holds the extension, and its
 * platform children fill an array of platform entries.
 */
using System;
using com.ms.vjsharp.cor;
using System.Xml.Serialization;
namespace com.elrevia.cbuilder.build.externaltool.xml.internaltool{
  [XmlRoot(Namespace="", IsNullable=false)]
  public class inputext {
    [XmlElement(Type=typeof(platform), ElementName="platform")]
    public platform[] platform;
    [XmlAttribute]
    public string ext;
    /// <summary>
    /// Returns the shallow copy from base.MemberwiseClone, so the copy shares the platform array
    /// and its entries with the original.
    /// </summary>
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
