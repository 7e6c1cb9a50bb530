/*
 * Builds TXMLComplexTypeDefs nodes: the nested cp class records the instance type and its parent
 * entry, and each override creates a new TXMLComplexTypeDefs, either from a DOM node or from a
 * host node with type info.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl {
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.XmlSchema")]
  public partial class TXMLComplexTypeDefs : TXMLSchemaItems, IXMLComplexTypeDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems {
    [CLSCompliantAttribute(false), System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class cp : TXMLSchemaItems.be {
      public cp() {
        // Points this entry at TXMLComplexTypeDefs and takes TXMLSchemaItems.be.fw as its parent.
        FInstanceTypeHandle = typeof(TXMLComplexTypeDefs).TypeHandle;
        FClassParent = TXMLSchemaItems.be.fw;
      }
      static cp() {
        hg = new TXMLComplexTypeDefs.cp();
        // Runs only after hg is assigned, so the outer class's static constructor sees it set.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TXMLComplexTypeDefs).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) {
        object result = new TXMLComplexTypeDefs(ADOMNode, AParentNode, OwnerDoc); return result;
      }
      /// <summary>
      /// Forwards ATypeInfo unchanged to the constructor.
      /// </summary>
      public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, [In, DefaultParameterValue(default(da))] da ATypeInfo) {
        object result = new TXMLComplexTypeDefs(HostNode, ATypeInfo); return result;
      }
    }
  }
}
