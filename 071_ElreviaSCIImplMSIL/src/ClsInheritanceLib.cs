/*
 * Represents one entry of a compiled type's base list as an element that is also a reference. It
 * keeps the list it belongs to, which supplies the inheriting class, the Implementation flag and
 * the site. It also keeps a ClsTypeLib built from the base type, which supplies its text and
 * resolves the class it names. Its name, qualified name and text are all that type text, and every
 * setter is passed on to the type, which refuses it.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// One base class or interface of a compiled type, in the list that holds it. It refers to
	/// the class as the type of that name does.
	/// </summary>
	[Serializable]
	internal class ClsInheritanceLib : ClsElementLib, SciInheritance, com.elrevia.tg.sci.SciInheritance
	{
		/// <summary>
		/// Inheritor and Implementation are read from the list on each call; the entry keeps no
		/// copy of either.
		/// </summary>
		readonly ClsInheritanceListLib _list;
		readonly ClsTypeLib _type;

		internal ClsInheritanceLib(ClsInheritanceListLib list, Type t) : base(list.Inheritor.Site)
		{
			_list = list;
			// The type's owner is this entry, so the type reports the inheritance as its owner.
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
			// Passed to the type, which reports not supported; CanSetReferencedElement answers
			// false.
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
			// Example: a base type List<int> gives System.Collections.Generic.List<System.Int32>
			// as the name, not a short name.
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
			// The type holds a site of its own that serialization drops, so it is restored
			// together with this entry.
			_type.RestoreSite(site);
			base.RestoreSite(site);
		}

		#region com.elrevia.tg.sci.SciInheritance
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciInheritance.getInheritor()
		{
			return (com.elrevia.tg.sci.SciClass)Inheritor;
		}

		bool com.elrevia.tg.sci.SciInheritance.isImplementation()
		{
			return Implementation;
		}

		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
		{
			return (com.elrevia.tg.sci.SciElement)ReferencedElement;
		}

		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			ReferencedElement = (SciElement)element;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			return false;
		}

		string com.elrevia.tg.sci.SciReference.getReferenceText()
		{
			return ReferenceText;
		}

		void com.elrevia.tg.sci.SciReference.setReferenceText(string text)
		{
			ReferenceText = text;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text)
		{
			return false;
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner()
		{
			return (com.elrevia.tg.sci.SciObject)Owner;
		}
		#endregion
	}
}
