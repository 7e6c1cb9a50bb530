/*
 * Gives TXMLElementGroups a nested class-reference type, bz, whose overridden factory methods
 * return new TXMLElementGroups nodes, either wrapping a DOM node under a parent and owner document
 * or attached to a host node with an optional node class.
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
public class TXMLElementGroups: TXMLSchemaItems, IXMLElementGroups, IXMLNodeCollection, IXMLNode, IXMLSchemaItems
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public class bz: TXMLSchemaItems.be
	{
		public override object __n44d8890f883820620ec58307(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
		{
			object result_ = new TXMLElementGroups(ADOMNode, AParentNode, OwnerDoc);
			return result_;
		}
		
		public override object __nf13772e5a09d564c03722dfc(TXMLNode HostNode, da ANodeClass = default(da))
		{
			object result_ = new TXMLElementGroups(HostNode, ANodeClass);
			return result_;
		}
		
		static bz()
		{
			gq = new TXMLElementGroups.bz();
			// Forces the TXMLElementGroups static constructor to run right after the bz instance
			// created above is assigned to gq.
			RuntimeHelpers.RunClassConstructor(typeof(TXMLElementGroups).TypeHandle);
		}

		public bz()
		{
			base.FInstanceTypeHandle = typeof(TXMLElementGroups).TypeHandle;
			base.FClassParent = TXMLSchemaItems.be.fw;
		}
	}
}
}
