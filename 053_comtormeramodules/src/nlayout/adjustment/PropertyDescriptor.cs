/*
 * Describes one adjustable property: a fixed name, an editable public name and description, a type
 * code, a default value as a string, and parsing of a string value into an object.
 */
using System;

namespace com.tormera.modules.nlayout.adjustment
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface PropertyDescriptor
	{
		System.String getName();

		System.String getPublicName();

		void  setPublicName(System.String publicName);

		System.String getDescription();

		void  setDescription(System.String description);

		/// <summary>
		/// The type codes are distinct values, but BOOL is 0, so a code must be compared with ==
		/// rather than tested as a bit.
		/// </summary>
		public const sbyte LAYOUT_PROPERTY_BOOL_TYPE = 0;

		public const sbyte LAYOUT_PROPERTY_INT_TYPE = 1;

		public const sbyte LAYOUT_PROPERTY_DOUBLE_TYPE = 2;

		public const sbyte LAYOUT_PROPERTY_STRING_TYPE = 4;

		public const sbyte LAYOUT_PROPERTY_SELECT_TYPE = 8;
		sbyte getType();

		System.String getDefaultValueString();

		System.Object parseValue(System.String claimantOptionValue);
	}
}
