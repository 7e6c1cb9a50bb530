/*
 * Supplies TXMLElementDefs with a nested class-reference type, bx, whose two overridden factory
 * methods build TXMLElementDefs nodes, one from a DOM node with its parent and owner document, the
 * other from a host node with an optional node class.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System.Xml.Schema;
namespace Elrevia.Vcl
{
[TUnitName("Elrevia.Vcl.XmlSchema")]
public class TXMLElementDefs: TXMLSchemaItems, IXMLElementDefs, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
{
	[ComVisible(false)]
	[CLSCompliant(false)]
	public class bx: TXMLSchemaItems.be
	{
		public override object __n44d8890f883820620ec58307(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
		{
			object result_ = new TXMLElementDefs(ADOMNode, AParentNode, OwnerDoc);
			return result_;
		}
		
		public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, da ANodeClass = default(da))
		{
			object result_ = new TXMLElementDefs(HostNode, ANodeClass);
			return result_;
		}
		
		static bx()
		{
			gp = new TXMLElementDefs.bx();
			RuntimeHelpers.RunClassConstructor(typeof(TXMLElementDefs).TypeHandle);
		}

		public bx()
		{
			// The stored type handle names the same concrete type that both factory methods
			// construct.
			base.FInstanceTypeHandle = typeof(TXMLElementDefs).TypeHandle;
			base.FClassParent = TXMLSchemaItems.be.fw;
		}
	}
}
}
