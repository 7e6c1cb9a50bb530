/*
 * Defines a fixed set of access levels. Each level ties an id, a source keyword, a display name
 * and a code-model property to a weight used for ordering. Every instance registers itself during
 * construction, both in a map keyed by id and in a list kept in declaration order. Once static
 * initialization has finished, getVisibililtyById and getVisibililtyByElement therefore see every
 * level. Comparisons use only the weight, so levels with equal weights compare as equal.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.util.sci
{
	[JavaInterfaces("1;java/lang/Comparable;")]
	public class Visibility : java.lang.Comparable
	{
		// The levels (they were never made): an id, the keyword written in code, the name shown,
		// the code model's property (050's SciProperty; it has no strict codes, so Delphi's levels
		// share the private and protected ones and come after them), and the weight they compare by.
		// NONE matches no element.
		public static readonly Visibility NONE = new Visibility("", "none", System.Int32.MinValue, 0);
		public static readonly Visibility PUBLIC = new Visibility("public", "public", SciProperty.PUBLIC, 100);
		public static readonly Visibility INTERNAL = new Visibility("internal", "internal", SciProperty.INTERNAL, 60);
		public static readonly Visibility FRIEND = new Visibility("Friend", "Friend", SciProperty.FRIEND, 60);
		public static readonly Visibility PROTECTED = new Visibility("protected", "protected", SciProperty.PROTECTED, 50);
		public static readonly Visibility PROTECTED_INTERNAL = new Visibility("protected internal", "protected internal", SciProperty.PROTECTED_INTERNAL, 80);
		public static readonly Visibility PROTECTED_FRIEND = new Visibility("Protected Friend", "Protected Friend", SciProperty.PROTECTED_FRIEND, 80);
		public static readonly Visibility PACKAGE = new Visibility("package", "", "package", SciProperty.PACKAGE_LOCAL, 40);
		public static readonly Visibility PRIVATE = new Visibility("private", "private", SciProperty.PRIVATE, 20);
		public static readonly Visibility STRICT_PRIVATE = new Visibility("strict private", "strict private", SciProperty.PRIVATE, 10);
		public static readonly Visibility STRICT_PROTECTED = new Visibility("strict protected", "strict protected", SciProperty.PROTECTED, 45);
		public static readonly Visibility DELPHI_PRIVATE = new Visibility("delphi private", "private", "private", SciProperty.PRIVATE, 25);
		public static readonly Visibility DELPHI_PROTECTED = new Visibility("delphi protected", "protected", "protected", SciProperty.PROTECTED, 50);
/**
	 * Field id
	 */
		private System.String id;
/**
	 * Field text
	 */
		private System.String text;
/**
	 * Field displayName
	 */
		private System.String displayName;
/**
	 * Field sciProperty
	 */
		private System.Int32 sciProperty;
/**
	 * Field comparisonWeight
	 */
		private System.Int32 comparisonWeight;
/**
	 * Field _visibilities
	 */
		private static java.util.Map _visibilities;
/**
	 * Field _allVisibilities
	 */
		private static java.util.List _allVisibilities;
		/// <summary>
		/// Uses id as the written keyword as well; only PACKAGE and the two Delphi levels pass a
		/// separate text.
		/// </summary>
		private Visibility(System.String id, System.String displayName, System.Int32 sciProperty, System.Int32 comparisonWeight) : this(id, id, displayName, sciProperty, comparisonWeight)
		{
			/* Empty constructor */
		}

		private Visibility(System.String id, System.String text, System.String displayName, System.Int32 sciProperty, System.Int32 comparisonWeight) : base()
		{
			this.sciProperty = sciProperty;
			this.id = id;
			this.text = text;
			this.displayName = displayName;
			// The map and list have no initializers and are created by their getters on first use.
			// An initializer at their declaration would run after these instances and discard what
			// they registered.
			getVisibilities().put(id, this);
			getAllVisibilities().add(this);
			this.comparisonWeight = comparisonWeight;
		} //ctor

		public virtual System.Int32 compareTo(System.Object o)
		{
			if (o is Visibility)
			{
				// Positive when this level weighs more. For example, PUBLIC against PRIVATE gives
				// 100 - 20 = 80, and INTERNAL against FRIEND gives 0. Any argument that is not a
				// Visibility gives -1.
				return comparisonWeight - ((Visibility)o).comparisonWeight;
			}
			return -1;
		} //compareTo

		public virtual System.Boolean isGreaterThan(Visibility v)
		{
			return this.comparisonWeight > v.comparisonWeight;
		} //isGreaterThan

		public virtual System.Boolean isLessThan(Visibility v)
		{
			return this.comparisonWeight < v.comparisonWeight;
		} //isLessThan

		public virtual System.String getId()
		{
			return id;
		} //getId

		public override System.String ToString()
		{
			return displayName;
		} //toString

		public virtual System.Int32 getSciProperty()
		{
			return sciProperty;
		} //getSciProperty

		public static Visibility getVisibililtyById(System.String id)
		{
			// All ids are distinct, so each id finds exactly one level; an unknown id gives null
			// from the map.
			return (Visibility)getVisibilities().get(id);
		} //getVisibililtyById

		public static Visibility getVisibililtyByElement(SciElement el)
		{
			// Scans in declaration order and returns the first level whose property the element
			// has. PRIVATE comes before STRICT_PRIVATE and DELPHI_PRIVATE, and PROTECTED comes
			// before STRICT_PROTECTED and DELPHI_PROTECTED, each with the same property. So this
			// lookup never returns any of those four later levels.
			for (System.Int32 d = 0; d < Visibility._allVisibilities.size(); d++)
			{
				Visibility v = (Visibility)_allVisibilities.get(d);
				if (el.hasProperty(v.getSciProperty()))
				{
					return v;
				}
			}
			return Visibility.NONE;
		} //getVisibililtyByElement

		public virtual System.Boolean match(SciElement element)
		{
			// Levels that share a property match the same elements; for example, STRICT_PRIVATE
			// matches every element that PRIVATE matches.
			return element.hasProperty(getSciProperty());
		} //match

		private static java.util.List getAllVisibilities()
		{
			if (Visibility._allVisibilities == null)
			{
				_allVisibilities = new java.util.ArrayList();
			}
			return _allVisibilities;
		} //getAllVisibilities

		private static java.util.Map getVisibilities()
		{
			if (Visibility._visibilities == null)
			{
				_visibilities = new java.util.HashMap();
			}
			return _visibilities;
		} //getVisibilities

		public virtual System.String getText()
		{
			// Returns the keyword written in source, which differs from the id for the Delphi
			// levels: DELPHI_PRIVATE has id "delphi private" but text "private".
			return text;
		} //getText
	}
}
