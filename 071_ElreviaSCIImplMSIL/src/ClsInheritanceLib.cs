using System;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// One base class or interface of a compiled type, in the list that holds it. It refers to
	/// the class as the type of that name does.
	/// </summary>
	[Serializable]
	internal class ClsInheritanceLib : ClsElementLib, SciInheritance
	{
		readonly ClsInheritanceListLib _list;
		readonly ClsTypeLib _type;

		internal ClsInheritanceLib(ClsInheritanceListLib list, Type t) : base(list.Inheritor.Site)
		{
			_list = list;
			_type = new ClsTypeLib(list.Inheritor.Site, this, t);
		}

		public SciClass Inheritor
		{
			get { return _list.Inheritor; }
		}

		public bool Implementation
		{
			get { return _list.Implementation; }
		}

		public SciElement ReferencedElement
		{
			get { return _type.ReferencedElement; }
			set { _type.ReferencedElement = value; }
		}

		public bool CanSetReferencedElement(SciElement element)
		{
			return false;
		}

		public string ReferenceText
		{
			get { return _type.ReferenceText; }
			set { _type.ReferenceText = value; }
		}

		public bool CanSetReferenceText(string text)
		{
			return false;
		}

		public SciObject Owner
		{
			get { return _list.Inheritor; }
		}

		public override string Name
		{
			get { return _type.ReferenceText; }
			set { }
		}

		public override SciElementKind Kind
		{
			get { return SciElementKind.Inheritance; }
		}

		public override string GetQualifiedName()
		{
			return _type.ReferenceText;
		}

		public override string GetText()
		{
			return _type.ReferenceText;
		}

		internal override void RestoreSite(ClsObjectLibSite site)
		{
			_type.RestoreSite(site);
			base.RestoreSite(site);
		}
	}
}
