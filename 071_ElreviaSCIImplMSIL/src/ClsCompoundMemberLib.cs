/*
 * Turns a reflected property into a read-only compiled member whose children are its accessor
 * objects. The abstract base keeps the owning class and answers every member and container query
 * from it or from Accessors. It refuses pasting and type changes, and its com.elrevia.tg.sci
 * members forward to the same properties, wrapping the lists in enumeration adapters. The property
 * subclass reads its name, type and properties from the PropertyInfo once, in its constructor, and
 * builds a get accessor before a set accessor when each exists, so Accessors lists them in that
 * order. After deserialization, RestoreSite has to reach each accessor as well as the member
 * itself.
 */
using System;
using System.Collections;
using System.Reflection;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// Base of a compiled member made of accessors (property, indexer, event). Its properties are
	/// read from the accessor that GetAccessorToReadProps names; its accessors are its objects.
	/// </summary>
	[Serializable]
	internal abstract class ClsCompoundMemberLib : ClsElementLib, SciCompoundMember, com.elrevia.tg.sci.SciCompoundMember
	{
		/// <summary>
		/// The class the member is declared in; it serves as both ContainingClass and
		/// ContainingScope, and the qualified name starts from it.
		/// </summary>
		protected readonly SciClass _owner;

		protected ClsCompoundMemberLib(ClsObjectLibSite site, SciClass owner) : base(site)
		{
			_owner = owner;
		}

		/// <summary>
		/// Each subclass returns the accessor method that stands for the whole member when its
		/// properties are read; the argument is the reflected member, cast by the subclass.
		/// </summary>
		internal abstract MethodInfo GetAccessorToReadProps(object o);

		/// <summary>
		/// Each subclass decides from the reflected member whether its class names it as the
		/// default member.
		/// </summary>
		internal abstract bool IsDefault(object o);

		public abstract IEnumerable Accessors { get; }

		public abstract SciType Type { get; set; }

		public bool CanSetType(SciType value)
		{
			return false;
		}

		public SciClass ContainingClass
		{
			get { return _owner; }
		}

		public string Signature
		{
			// The name alone, with no parameter or type text, so two members of one class that
			// share a name also share a signature.
			get { return Name; }
		}

		public SciMemberDefinition Definition
		{
			get { return null; }
		}

		public override SciScope ContainingScope
		{
			get { return _owner; }
		}

		public IEnumerable Objects
		{
			// The accessors are the only children, so objects() and accessors() enumerate the same
			// items.
			get { return Accessors; }
		}

		public SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		public bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		#region com.elrevia.tg.sci.SciCompoundMember
		com.elrevia.tg.sci.enums.SciAccessorEnumeration com.elrevia.tg.sci.SciCompoundMember.accessors()
		{
			// For the property subclass, Accessors is a fresh copy, so the adapter cannot change
			// the member's own list.
			return new Elrevia.SCI.Impl.JSciEnum.SciAccessorEnumerationAdapter(Accessors);
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciCompoundMember.getType()
		{
			return (com.elrevia.tg.sci.SciType)Type;
		}

		void com.elrevia.tg.sci.SciCompoundMember.setType(com.elrevia.tg.sci.SciType type)
		{
			// Reported as not supported and otherwise ignored; canSetType answers false to match.
			ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing);
		}

		bool com.elrevia.tg.sci.SciCompoundMember.canSetType(com.elrevia.tg.sci.SciType type)
		{
			return false;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
		{
			// The cast throws InvalidCastException if the owner does not also implement the
			// com.elrevia.tg.sci class interface.
			return (com.elrevia.tg.sci.SciClass)_owner;
		}

		string com.elrevia.tg.sci.SciMember.getSignature()
		{
			return Signature;
		}

		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
		{
			return null;
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(Objects);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return false;
		}
		#endregion
	}

	/// <summary>
	/// A compiled property with its get and set accessors, those that are present.
	/// </summary>
	[Serializable]
	internal class ClsCompoundMemberPropertyLib : ClsCompoundMemberLib
	{
		/// <summary>
		/// At most two entries: the get accessor, then the set accessor, each added only if the
		/// property has it.
		/// </summary>
		readonly ArrayList _accessors = new ArrayList();
		readonly SciProperties _prop;
		readonly SciType _type;
		readonly string _propertyName;

		public ClsCompoundMemberPropertyLib(ClsObjectLibSite site, SciClass owner, PropertyInfo propi)
			: base(site, owner)
		{
			_propertyName = propi.Name;
			_prop = new ClsPropertyPropertiesLib(this, propi);
			_type = new ClsTypeLib(site, this, propi.PropertyType);
			// Passing true includes non-public accessors, so a property with a private setter
			// still gets a set accessor.
			MethodInfo mi = propi.GetGetMethod(true);
			if (mi != null)
				_accessors.Add(new ClsAccessorLib(site, this, SciElementKind.Property_Get, mi));
			mi = propi.GetSetMethod(true);
			if (mi != null)
				_accessors.Add(new ClsAccessorLib(site, this, SciElementKind.Property_Set, mi));
		}

		internal override void RestoreSite(ClsObjectLibSite site)
		{
			// The site is not serialized with the accessors, so each one gets the restored site
			// before the member takes it.
			foreach (ClsObjectLib o in _accessors)
				o.RestoreSite(site);
			base.RestoreSite(site);
		}

		internal override MethodInfo GetAccessorToReadProps(object o)
		{
			PropertyInfo pi = (PropertyInfo)o;
			// The getter is preferred and a set-only property falls back to its setter; null comes
			// only from a property with neither accessor, non-public ones included.
			return pi.GetGetMethod(true) ?? pi.GetSetMethod(true);
		}

		/// <summary>
		/// The default member of a class is the one its DefaultMemberAttribute names.
		/// </summary>
		internal override bool IsDefault(object o)
		{
			PropertyInfo pi = (PropertyInfo)o;
			// With inherit true, attributes on base types count too. Example: an indexer named
			// Item in a class marked with DefaultMember("Item") answers true.
			foreach (DefaultMemberAttribute a in pi.DeclaringType.GetCustomAttributes(typeof(DefaultMemberAttribute), true))
				if (a.MemberName == pi.Name)
					return true;
			return false;
		}

		public override IEnumerable Accessors
		{
			// A copy, so callers cannot add to or remove from the stored list.
			get { return new ArrayList(_accessors); }
		}

		public override SciType Type
		{
			get { return _type; }
			// The value is ignored without any report, unlike the Java-side setType, which reports
			// not supported.
			set { }
		}

		public override SciProperties SciProperties
		{
			get { return _prop; }
		}

		public override string Name
		{
			get { return _propertyName; }
			// Renaming is ignored without any report.
			set { }
		}

		public override SciElementKind Kind
		{
			get { return SciElementKind.Property; }
		}

		public override string GetQualifiedName()
		{
			// Example: a property Count in a class whose qualified name is N.C gives N.C.Count;
			// the cast throws if the owner is not a SciElement.
			return ((SciElement)_owner).QualifiedName + "." + Name;
		}
	}
}
