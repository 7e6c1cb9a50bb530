/*
 * Exposes a SourceElement's modifier flags as SciProperties, reading and writing element.modifiers
 * through SourceElement helpers. When none of the five CLR visibility flags is set, visibility
 * queries answer from the element's default visibility, and initially-visible reads true. Writes
 * reach the element only when the value changes. CanSet rejects ReadOnly, accepts a value that is
 * already in place, and for C# elements checks the nested PropertiesConstraint table of
 * incompatible pairs before asking the element.
 */
using System;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Source
{

	public class SourceProperties : SciProperties
	{
		/// <summary>
		/// All reads and writes go to this element's modifiers field.
		/// </summary>
		private readonly SourceElement element;

		internal SourceProperties(SourceElement element)
		{
			this.element = element;
		}

		/// <summary>
		/// What a property (060's) tells of, and what of it can be changed: its visibility, its
		/// default and static marks; whether it is write only is read from its accessors.
		/// </summary>
		public const SciPropertiesAsFlags READONLY_PROPERTIES = SciPropertiesAsFlags.VISIBILITY_ALL | SciPropertiesAsFlags.Property_Default | SciPropertiesAsFlags.DelphiStatic | SciPropertiesAsFlags.WriteOnly;
		/// <summary>
		/// Same as READONLY_PROPERTIES without WriteOnly.
		/// </summary>
		public const SciPropertiesAsFlags WRITABLE_PROPERTIES = SciPropertiesAsFlags.VISIBILITY_ALL | SciPropertiesAsFlags.Property_Default | SciPropertiesAsFlags.DelphiStatic;

		/// <summary>
		/// Counts six properties, including SCI_PROPERTY_PACKAGE_LOCAL, which
		/// PropertiesConstraint.IsVisibility does not list.
		/// </summary>
		public static bool isVisibilityProperty(SciProperty property)
		{
			switch (property)
			{
				case Elrevia.SCI.SciProperty.Public:
				case Elrevia.SCI.SciProperty.Protected:
				case Elrevia.SCI.SciProperty.Private:
				case Elrevia.SCI.SciProperty.Internal:
				case Elrevia.SCI.SciProperty.Protected_Internal:
				case Elrevia.SCI.SciProperty.SCI_PROPERTY_PACKAGE_LOCAL:
					return true;
				default:
					return false;
			}
		}

		bool SciProperties.this[SciProperty property]
		{
			get
			{
				// The mask is zero only when no explicit CLR visibility is set.
				if ((element.modifiers & (SciPropertiesAsFlags.Clr_Public | SciPropertiesAsFlags.Clr_Private | SciPropertiesAsFlags.Clr_Family | SciPropertiesAsFlags.Clr_Assembly | SciPropertiesAsFlags.Clr_FamilyOrAssembly)) == 0)
				{
					// visibility is not set explicitly, use default ones
					switch (property)
					{
						case Elrevia.SCI.SciProperty.Protected:
						case Elrevia.SCI.SciProperty.Private:
						case Elrevia.SCI.SciProperty.Internal:
						case Elrevia.SCI.SciProperty.Protected_Internal:
						case Elrevia.SCI.SciProperty.Public:
						{
							// If the default is Private, Private reads true and Public, Protected,
							// Internal and Protected_Internal read false.
							SciProperty defaultVisibilityProperty = element.GetDefaultVisibility();
							return property == defaultVisibilityProperty;
						}
						case Elrevia.SCI.SciProperty.SCI_PROPERTY_INITIALLY_VISIBLE:
							//  Initially visible properties default to true
							return true;
					}
				}
				return SourceElement.HaveProperty(element.modifiers, property);
			}
			set
			{
				// Compares against the raw modifiers, not the defaulted reading of the getter.
				if (SourceElement.HaveProperty(element.modifiers, property) == value)
				{
					return ; // no changes here
				}
				element.SetProperty(property, value);
			}
		}

		bool SciProperties.CanSet(SciProperty property, bool value)
		{
			// ReadOnly may only be set to false.
			if (property == SciProperty.ReadOnly)
			{
				// not settable
				return !value;
			}

			if (SourceElement.HaveProperty(element.modifiers, property) == value)
			{
				return true; // same value - setting is OK
			}

			// Conflict checks apply only to elements whose language is csharp, and only when
			// turning a property on.
			if (((SciObject)element).Language == "csharp")
			{
				// check if property is sutable (ie not conflicting)
				if (value)
				{
					if (!PropertiesConstraint.CanSet(property, this))
					{
						return false;
					}
				}
			}
			bool propertyIsApplicable = element.CanSetProperty(property, value);
			return propertyIsApplicable;
		}

		bool SciProperties.Writable(SciProperty property)
		{
			return element.IsWritableProperty(property);
		}

		bool SciProperties.Readable(SciProperty property)
		{
			return element.IsReadibleProperty(property);
		}

		internal class PropertiesConstraint
		{
			/// <summary>
			/// Pair order does not matter, because IsIncompatible matches both directions.
			/// </summary>
			private static SciProperty[,] incompatibleProps;

			private static SciProperty[] visibilityProps;

			 static PropertiesConstraint()
			{
						incompatibleProps = new SciProperty[,]
						{
							{SciProperty.Abstract, SciProperty.Static},
							{SciProperty.Virtual, SciProperty.Static},
							{SciProperty.Override, SciProperty.Static},
							{SciProperty.Const, SciProperty.Static},
							{SciProperty.Sealed, SciProperty.Static},
							{SciProperty.Private, SciProperty.Abstract},
							{SciProperty.Sealed, SciProperty.Abstract},
							{SciProperty.Virtual, SciProperty.Abstract},
							{SciProperty.Abstract, SciProperty.Override},
							{SciProperty.Virtual, SciProperty.Override},
							{SciProperty.Virtual, SciProperty.Sealed},
							{SciProperty.Virtual, SciProperty.Private},
							{SciProperty.New, SciProperty.Override},
							{SciProperty.Final, SciProperty.Abstract},
							{SciProperty.Final, SciProperty.Virtual},
							{SciProperty.Final, SciProperty.Override},
							{SciProperty.Final, SciProperty.Sealed},
							{SciProperty.Volatile, SciProperty.Const},
							{SciProperty.ReadOnly, SciProperty.Const},
							{SciProperty.ReadOnly, SciProperty.Volatile}
						};

						visibilityProps = new SciProperty[]{SciProperty.Public, SciProperty.Private, SciProperty.Protected, SciProperty.Internal, SciProperty.Protected_Internal};
			}

			public static bool CanSet(SciProperty p, SciProperties props)
			{
				// Goes through every SciProperty value and reads each readable one through the
				// indexer, so defaulted visibility counts. With a default of Private, setting
				// Abstract matches the {Private, Abstract} pair and returns false.
				System.Array values = Enum.GetValues(typeof(SciProperty));
				foreach (SciProperty prop in values)
				{
					if (props.Readable(prop) && props[prop])
					{
						if (IsIncompatible(prop, p))
						{
							return false;
						}
					}
				}
				return true;
			}

			public static bool IsVisibility(SciProperty prop)
			{
				foreach (SciProperty p in visibilityProps)
				{
					if (p == prop)
					{
						return true;
					}
				}
				return false;
			}

			private static bool IsIncompatible(SciProperty p1, SciProperty p2)
			{
				// Linear scan over all twenty rows of the table.
				for (int i = 0; i < incompatibleProps.GetLength(0); ++i)
				{
					SciProperty i1 = incompatibleProps[i, 0];
					SciProperty i2 = incompatibleProps[i, 1];
					if ((i1 == p1 && i2 == p2) || (i1 == p2 && i2 == p1))
					{
						return true;
					}
				}
				return false;
			}
		}
	}

}
