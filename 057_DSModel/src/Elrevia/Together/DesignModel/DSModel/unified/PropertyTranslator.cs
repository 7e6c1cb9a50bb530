/*
 * Translates diagram property names and values between the in-memory form and the unified XML
 * form, in both directions. externalizeProperty and internalizeProperty first look the property
 * name up in a static table of per-name translators. If the name is not there, they fall back to a
 * shared default translator that only rewrites the values of the names in Boolean_Properties.
 * Every translator implements TranslatorService and returns its result as name/value strings.
 * ConversionUtil supplies loose boolean parsing and lowercase boolean text, and Metaclassizer
 * builds a two-way table of metaclass names for the translators it creates on request.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Elrevia.Together.DesignModel.DSModel.unified
{
	public abstract class PropertyTranslator
		{
		/// <summary>
		/// Maps an internal property name to an object pair: the external name and the
		/// TranslatorService that converts it. MapInternalizer holds the reverse direction, keyed
		/// by the external name.
		/// </summary>
		private static Hashtable MapExternalizer = new Hashtable();
		private static Hashtable MapInternalizer = new Hashtable();
		/// <summary>
		/// Names whose values the default translators treat as booleans. They are searched with
		/// Array.BinarySearch, so they must be sorted before first use.
		/// </summary>
		private static string[] Boolean_Properties = new string[]{
			"$concurrent",
			"$active",
			"$multiple_instance",
			"text_only",
			"$deep",
			"UserSize",
			"bounds_setted_by_user"
		};

		static PropertyTranslator()
			{
			MapExternalizer.Add("UserSize", new object[]{"bounds_setted_by_user", new UserSizeExternalizer()});
			MapExternalizer.Add("IsShortcut", new object[]{"$imported", new ShortcutExternalizer()});
			MapInternalizer.Add("bounds_setted_by_user", new object[]{"UserSize", new UserSizeInternalizer()});
			MapInternalizer.Add("$imported", new object[]{"IsShortcut", new ShortcutInternalizer()});
			// Sorting with the default comparer matches the comparer BinarySearch uses later. On
			// an unsorted array the search could miss names that are present.
			Array.Sort(Boolean_Properties);
			}

		/// <summary>
		/// Returns {name, value} in the form written to the file. For example, "UserSize" with "1"
		/// finds its table entry; UserSizeExternalizer runs the default translator, which turns "1"
		/// into "true", then renames the property, giving {"bounds_setted_by_user", "true"}.
		/// Unknown names keep their name, and only boolean-listed names get their value rewritten.
		/// </summary>
		public static string[] externalizeProperty(string name, string value)
			{
			// map to default values
			string[] result = new string[]{name, value};

			// try to find specific translator for this element
			if (MapExternalizer.ContainsKey(name))
				{
				object[] values = (object[])MapExternalizer[name];

				// map property name
				result[0] = (string)values[0];

				// translate if translator specified
				if (values[1] != null)
					{
					// When a translator is present, its result replaces the whole array. The name
					// taken from the table therefore survives only for entries whose translator is
					// null.
					TranslatorService translator = (TranslatorService)values[1];
					result = translator.translate(name, value);
					}
				}
			else
				{
				TranslatorService translator = PropertyTranslator.DefaultExternalizer.getInstance();
				result = translator.translate(name, value);
				}

			return result;
			}

		/// <summary>
		/// Reverse of externalizeProperty; for example, "bounds_setted_by_user" with "true" yields
		/// {"UserSize", "True"}. The loader reads the returned array as consecutive name/value
		/// pairs and skips it if its length is odd, so a translator may return more than one pair.
		/// </summary>
		public static string[] internalizeProperty(string name, string value)
			{
			// map to default values
			string[] result = new string[]{name, value};

			// try to find specific translator for this element
			if (MapInternalizer.ContainsKey(name))
				{
				object[] values = (object[])MapInternalizer[name];

				// map property name
				result[0] = (string)values[0];

				// translate if translator specified
				if (values[1] != null)
					{
					TranslatorService translator = (TranslatorService)values[1];
					result = translator.translate(name, value);
					}
				}
			else
				{
				TranslatorService translator = PropertyTranslator.DefaultInternalizer.getInstance();
				result = translator.translate(name, value);
				}

			return result;
			}

		private class DefaultInternalizer : TranslatorService
			{
			private static TranslatorService instance = null;
			/// <summary>
			/// Creates the instance on the first call and returns that same object on later calls.
			/// </summary>
			public static TranslatorService getInstance()
				{
				if( instance == null)
					{
					instance = new DefaultInternalizer();
					}
				return instance;
				}
			protected DefaultInternalizer()
				{}
			/// <summary>
			/// For a listed name, only a value of exactly "true" or "True" becomes "1". Any other
			/// value, including "false", passes through unchanged, as do unlisted names.
			/// </summary>
			public string [] translate( string inName, string inValue)
				{
				string[] result = new string[]{inName, inValue};
				int indexFound = Array.BinarySearch(Boolean_Properties, inName);

				if (indexFound >= 0 && indexFound < Boolean_Properties.Length)
					{
					if (inValue == "true" || inValue == "True")
						result[1] = "1";
					}
				return result;
				}
			} // nested class DefaultInternalizer

		private class DefaultExternalizer : TranslatorService
			{
			private static TranslatorService instance = null;
			public static TranslatorService getInstance()
				{
				if( instance == null)
					{
					instance = new DefaultExternalizer();
					}
				return instance;
				}
			protected DefaultExternalizer()
				{}
			/// <summary>
			/// For a listed name, "1" and "0" become "true" and "false". Any other value goes
			/// through ConversionUtil, so "Yes" gives "true" while "no" or null gives "false".
			/// </summary>
			public string [] translate( string inName, string inValue)
				{
				string[] result = new string[]{inName, inValue};
				int indexFound = Array.BinarySearch(Boolean_Properties, inName);

				if (indexFound >= 0 && indexFound < Boolean_Properties.Length)
					{
					if (inValue == "1")
						result[1] = ConversionUtil.getBooleanString(true);
				else if (inValue == "0")
						result[1] = ConversionUtil.getBooleanString(false);
				else
						result[1] = ConversionUtil.getBooleanString(inValue);
					}
				return result;
				}
			} // nested class DefaultExternalizer

		public class UserSizeExternalizer : TranslatorService
			{
			public string [] translate( string inName, string inValue)
				{
				// Reuses the default boolean conversion, then forces the external name whatever
				// name was passed in.
				string[] result = DefaultExternalizer.getInstance().translate(inName, inValue);
				result[0] = "bounds_setted_by_user";
				return result;
				}
			} // nested class UserSizeExternalizer

		public class UserSizeInternalizer : TranslatorService
			{
			/// <summary>
			/// Boolean.Parse ignores case, and the value is trimmed first, so " TRUE " gives
			/// "True". A null value gives "False", and text that Parse rejects, such as "1", throws
			/// and is also turned into "False".
			/// </summary>
			public string [] translate( string inName, string inValue)
				{
				string[] result = new string[]{"UserSize", inValue};

				try
					{
					result[1] = (inValue == null) ? System.Boolean.FalseString : System.Boolean.Parse(inValue.Trim()).ToString();
					}
				catch( Exception )
					{
					result[1] = System.Boolean.FalseString;
					}
				return result;
				}
			} // nested class UserSizeInternalizer

		private class ShortcutExternalizer : TranslatorService
			{
			/// <summary>
			/// Always names the result "$imported" and writes "true" or "false" by the loose
			/// ConversionUtil rules.
			/// </summary>
			public string [] translate( string inName, string inValue)
				{
				string[] result = new string[2];
				result[0] = "$imported";
				result[1] = ConversionUtil.getBooleanString(inValue);
				return result;
				}
			} // nested class ShortcutExternalizer

		private class ShortcutInternalizer : TranslatorService
			{
			public string [] translate( string inName, string inValue)
				{
				string[] result = new string[]{inName, inValue};
				result[0] = ("IsShortcut");
				// A false value becomes null rather than "False"; the loader tests IsShortcut only
				// against null.
				result[1] = ConversionUtil.getBoolean(inValue) ? System.Boolean.TrueString : null; 
				return result;
				}
			} // nested class ShortcutInternalizer

		private class NamePropertyInternalizer : TranslatorService
			{
			public string [] translate( string inName, string inValue)
				{
				// Returns two pairs, giving "$name" and "Name" the same value.
				string[] result = new string[]{"$name", inValue, "Name", inValue};
				return result;
				}
			} // nested class NamePropertyInternalizer

		public abstract class ConversionUtil
			{
			/// <summary>
			/// Lowercase strings that count as true ("true", "1" and "yes"), filled in by the
			/// static constructor.
			/// </summary>
			private static StringCollection trueCollection = new StringCollection();
			private static string[] valueTables = new String[]{"true", "1", "yes"};
			private static string expectedTrueValue = valueTables[0];
			private static string expectedFalseValue = "false";

			static ConversionUtil()
				{
				for (int i=0; i<valueTables.Length; i++)
					{
					trueCollection.Add(valueTables[i]);
					}
				}

			public static bool getBoolean(string value)
				{
				// Lowercases the value before the lookup, so "TRUE" and "Yes" count as true. Null,
				// and anything outside the set, counts as false.
				string tmpValue = value == null ? "false" : value.ToLower();
				return trueCollection.Contains(tmpValue) ? true : false;
				}

			public static string getBooleanString(bool value)
				{
				// Produces lowercase "true" or "false", unlike Boolean.ToString, which gives
				// "True" or "False".
				return value ? expectedTrueValue : expectedFalseValue;
				}

			public static string getBooleanString(string likeBoolean)
				{
				return getBooleanString(getBoolean(likeBoolean));
				}
			} // class ConversionUtil

		public abstract class Metaclassizer
			{
			private static Hashtable mapExternalize = new Hashtable();
			private static Hashtable mapInternalize = new Hashtable();
			/// <summary>
			/// Flat list of pairs: an internal metaclass name followed by its external name. Most
			/// pairs are identical; some differ, such as "Interaction Diagram", which is written as
			/// "Sequence Diagram".
			/// </summary>
			static private object[] map = {
				"Model", "Model",
				"Project", "Project",
				"Package", "Package",
				"Class", "Class",
				"Interface", "Interface",
				"Attribute", "Attribute",
				"Operation", "Operation",
				"Property", "Property",
				"Generalization Link", "GeneralizationLink",
				"Implementation Link", "ImplementationLink",
				"Association Link", "AssociationLink",
				"Dependency Link", "DependencyLink",
				"Package Diagram", "Package Diagram",
				"Class Diagram", "Class Diagram",
				"Use Case Diagram", "Use Case Diagram",
				"Interaction Diagram", "Sequence Diagram",
				"State Diagram", "State Diagram",
				"Activity Diagram", "Activity Diagram",
				"Component Diagram", "Component Diagram",
				"Deployment Diagram", "Deployment Diagram",
				"Note", "Note",
				"Object", "Object",
				"Actor", "Actor",
				"Use Case", "Use Case",
				"Extension Point", "Extension Point",
				"System Boundary", "System Boundary",
				"State", "State",
				"Start State", "Start State",
				"End State", "End State",
				"History", "History",
				"Internal Transition", "Internal Transition",
				"Deferred Event", "Deferred Event",
				"Synchronization Bar", "Synchronization Bar",
				"Activity", "Activity",
				"Decision", "Decision",
				"Signal Receipt", "Signal Receipt",
				"Signal Sending", "Signal Sending",
				"Swimlane", "Swimlane",
				"Subsystem", "Subsystem",
				"Component", "Component",
				"Node", "Node",
				"Activation", "Activation",
				"Conditional Block", "Conditional Block",
				"Note Link", "Note Link",				
				"Communicates Link", "Communicates Link",				
				"Extends Link", "Extends Link",				
				"Includes Link", "Includes Link",				
				"Message Link", "Message Link",				
				"Return Link", "Return Link",				
				"Collaboration Link", "Collaboration Link",	
				"Aggregates Link", "Aggregates Link",	
				"Transition", "Transition",	
				"Object Flow", "ObjectFlow Link",	
				"Supports Link", "Supports Link"	
			};

			static Metaclassizer()
				{
				// Walks the list pairwise. Hashtable.Add throws on a repeated key, so both the
				// internal and the external names must be unique across the list, or the type
				// fails to initialise.
				for (int index=0; index < map.Length / 2; index++)
					{
					object key = map[index * 2];
					object value = map[index * 2 + 1];

					mapExternalize.Add(key, value);
					mapInternalize.Add(value, key);
					}
				}

			/// <summary>
			/// Each call returns a new translator object, but all of them share the static tables.
			/// </summary>
			public static TranslatorService newExternalizer()
				{
				return new MetaclassExternalizer();
				}

			public static TranslatorService newInternalizer()
				{
				return new MetaclassInternalizer();
				}

			private class MetaclassExternalizer : TranslatorService
				{
				public string [] translate( string inName, string inValue)
					{
					string[] result = new string[]{inName, inValue};
					// Null is checked before the lookup because a Hashtable rejects a null key. A
					// null value, or one not in the table, comes back unchanged, while
					// "Generalization Link" becomes "GeneralizationLink".
					string mappedValue = (inValue == null) ? null : (string)mapExternalize[inValue];

					if (mappedValue != null)
						{
						result[1] = mappedValue;
						}

					return result;
					}
				} // nested class MetaclassExternalizer

			private class MetaclassInternalizer : TranslatorService
				{
				public string [] translate( string inName, string inValue)
					{
					// Reverse lookup: "GeneralizationLink" comes back as "Generalization Link",
					// and unknown values are left as they are.
					string[] result = new string[]{inName, inValue};
					string mappedValue = (string)mapInternalize[inValue];

					if (mappedValue != null)
						{
						result[1] = mappedValue;
						}

					return result;
					}
				} // nested class MetaclassInternalizer

			} // class Metaclassizer

		}
} // namespace Elrevia.Together.DesignModel.DSModel.unified
