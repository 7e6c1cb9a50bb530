using System;
using System.Xml;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
/// <summary>
/// CLRDOM Node wrapper using XmlNode
/// </summary>
[TUnitName("Elrevia.Vcl.ClrXmlDom")]
public partial class TCLRDOMNode : TCLRDOMInterface, XmlNodeRef, IDOMNode, IDOMNodeEx, IDOMNodeSelect
{
	[ComVisible(false)]
	[System.CLSCompliant(false)]
	public new class __ClassType : TCLRDOMInterface.__ClassType
	{
		/// <summary>
		/// Class metadata reference.
		/// </summary>
		public static new readonly __ClassType __ClassReference;

		public    __ClassType()
		{
			// Records which type instances of this record produce.
			FInstanceTypeHandle = typeof(TCLRDOMNode).TypeHandle;
			// The parent link reads the base record's static field, which runs the base class
			// constructor first, so the parent record exists before this one is linked to it.
			FClassParent = TCLRDOMInterface.__ClassType.__ClassReference;
		}

		/// <summary>
		/// Static class constructor.
		/// Allocates the class metadata record.
		/// </summary>
		static __ClassType()
		{
		   __ClassReference = new __ClassType();
		   // Forces the wrapped type's static constructor to run once this metadata record is
		   // stored.
		   RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMNode).TypeHandle);
		}

		/// <summary>
		/// Not an override: the signature takes the XmlNode to wrap, so it hides nothing from the
		/// base record's parameterless __Create.
		/// </summary>
		public   virtual   Object __Create(XmlNode ANode)
		{
			Object result = new TCLRDOMNode(ANode);
			return result;
		}
	}
}

/// <summary>
/// CLRDOM Interface base class
/// </summary>
[TUnitName("Elrevia.Vcl.ClrXmlDom")]
public class TCLRDOMInterface
{
	[ComVisible(false)]
	[System.CLSCompliant(false)]
	public class __ClassType : ClassReference
	{
		/// <summary>
		/// Class metadata reference.
		/// </summary>
		public static readonly __ClassType __ClassReference;

		public    __ClassType()
		{
			// The base record sets no parent link.
			FInstanceTypeHandle = typeof(TCLRDOMInterface).TypeHandle;
		}

		/// <summary>
		/// Static class constructor.
		/// Allocates the class metadata record.
		/// </summary>
		static __ClassType()
		{
		   __ClassReference = new __ClassType();
		   RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMInterface).TypeHandle);
		}

		public   virtual   Object __Create()
		{
			Object result = new TCLRDOMInterface();
			return result;
		}
	}
}

}
