/*
 * Root of an external tool list for XmlSerializer: an element named externaltools, in no
 * namespace, whose repeated tool children fill the tool array.
 */
using System;
using com.ms.vjsharp.cor;
using System.Xml.Serialization;
namespace com.elrevia.cbuilder.build.externaltool.xml.externaltool{
  [XmlRoot(Namespace="", IsNullable=false)]
  public class externaltools {
    /// <summary>
    /// Each tool child becomes one entry, with no wrapping list element; if there are no tool
    /// children, the array stays null rather than empty.
    /// </summary>
    [XmlElement(Type=typeof(tool), ElementName="tool")]
    public tool[] tool;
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
