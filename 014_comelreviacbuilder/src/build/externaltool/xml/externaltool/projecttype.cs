/*
 * Maps a projecttype element. Its key attribute is the identifier, and its repeated platform
 * children fill the platform array in document order.
 */
using System;
using com.ms.vjsharp.cor;
using System.Xml.Serialization;
namespace com.elrevia.cbuilder.build.externaltool.xml.externaltool{
  [XmlRoot(Namespace="", IsNullable=false)]
  public class projecttype {
    [XmlElement(Type=typeof(platform), ElementName="platform")]
    public platform[] platform;
    [XmlAttribute]
    public string key;
    /// <summary>
    /// Returns the shallow copy from base.MemberwiseClone, so the copy and the original share the
    /// platform array and its entries.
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
