/*
 * Maps a platform element identified by its key attribute. Each repeated outputext or cleanexts
 * child becomes one string in the matching array.
 */
using System;
using com.ms.vjsharp.cor;
using System.Xml.Serialization;
namespace com.elrevia.cbuilder.build.externaltool.xml.internaltool{
  [XmlRoot(Namespace="", IsNullable=false)]
  public class platform {
    /// <summary>
    /// These strings sit directly under platform, with no wrapping list element, in document order.
    /// </summary>
    [XmlElement(Type=typeof(string), ElementName="outputext")]
    public string[] outputext;
    [XmlElement(Type=typeof(string), ElementName="cleanexts")]
    public string[] cleanexts;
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
