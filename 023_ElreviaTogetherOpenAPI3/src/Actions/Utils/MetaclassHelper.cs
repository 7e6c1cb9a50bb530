/*
 * Selects metaclass names by a bit mask, and adds names to or removes them from string
 * enumerations. The static constructor first gathers the non-null public static string fields of
 * Metaclass, then fills a name-to-mask table. GetMetaclasses walks those names in the order they
 * were gathered and looks up each name's mask. Include and Exclude copy the source enumeration
 * into a new list and return a new enumeration built from it.
 */
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;

namespace Elrevia.Together.OpenAPI3.Actions.Utils
{
	/// <summary>
	/// Summary description for MetaclassHelper.
	/// </summary>
	public class MetaclassHelper
	{
		private static StringCollection		  metaclassNames;
		private static Hashtable			  metaclassMasks;
		/// <summary>
		/// Runs once, before any member is used. Both collections must exist before the two fill
		/// steps run. An exception here, such as a duplicate key in RegisterMetaclassMasks, leaves
		/// the whole type unusable.
		/// </summary>
		static MetaclassHelper()
		{
			metaclassNames = new StringCollection();
			metaclassMasks = new Hashtable();
			CollectMetaclassNames();
			RegisterMetaclassMasks();
		}

		#region Construction/Destruction
		#endregion

		#region Methods
		
		#region Public

		/// <summary>
		/// Bits 1, 2 and 4 of nMask go to nSubject, and bits 8 and 16 go to nContext. A name is
		/// kept only if its mask shares at least one bit with each. Example: nMask 9 gives subject
		/// 1 and context 8. Actor (9) and Interface (25 = 16+8+1) pass, but Class (17 = 16+1) fails
		/// the context test. A nMask with no bits in either group returns an empty enumeration.
		/// </summary>
		public static StringEnumeration GetMetaclasses(int nMask)
		{
			int nSubject = (nMask & 7);
			int nContext = (nMask & 24);

			ArrayList arrOut = new ArrayList();

			for (int i = 0; i < metaclassNames.Count; i++)
			{
				string sMetaclass = metaclassNames[i];
				int nCurrentMask = GetMetaclassMask(sMetaclass);

				if (((nSubject & nCurrentMask) != 0) && ((nContext & nCurrentMask) != 0))
				{
					arrOut.Add(sMetaclass);
				}
			}
			
			return EnumerationConverter.CreateStringEnumeration(arrOut);
		}

		/// <summary>
		/// Rewinds enSource first, so the caller's position in it does not matter. Names already in
		/// arrTarget, including ones added earlier in this call, are skipped, and each Contains
		/// check is a linear scan.
		/// </summary>
		public static void TransferToList(StringEnumeration enSource, ArrayList arrTarget)
		{
			enSource.Reset();
			while (enSource.hasMoreElements())
			{
				string sMetaclass = enSource.next();
				if (!arrTarget.Contains(sMetaclass))
				{
					arrTarget.Add(sMetaclass);
				}
			}
		}

		public static StringEnumeration Include(StringEnumeration enSource, string sMetaclass)
		{
			return Include(enSource, new string[]{sMetaclass});
		}

		/// <summary>
		/// The result keeps the source order first, then adds new names in array order. Duplicates
		/// from either input appear only once.
		/// </summary>
		public static StringEnumeration Include(StringEnumeration enSource, string[] arrMetaclasses)
		{
			ArrayList arrResult = new ArrayList(enSource.getCount());
			TransferToList(enSource, arrResult);

			for (int i = 0; i < arrMetaclasses.Length; i++)
			{
				string sMetaclass = arrMetaclasses[i];
				if (!arrResult.Contains(sMetaclass))
				{
					arrResult.Add(sMetaclass);
				}
			}

			return EnumerationConverter.CreateStringEnumeration(arrResult);
		}

		public static StringEnumeration Exclude(StringEnumeration enSource, string sMetaclass)
		{
			return Exclude(enSource, new string[]{sMetaclass});
		}

		/// <summary>
		/// Unlike Include, this keeps duplicates from enSource and drops only names listed in
		/// arrMetaclasses, which are looked up through a Hashtable keyed by name.
		/// </summary>
		public static StringEnumeration Exclude(StringEnumeration enSource, string[] arrMetaclasses)
		{
			ArrayList arrResult = new ArrayList(enSource.getCount());

			Hashtable htExceptions = new Hashtable();
			for (int i = 0; i < arrMetaclasses.Length; i++)
			{
				string sMetaclass = arrMetaclasses[i];
				htExceptions[sMetaclass] = sMetaclass;
			}

			enSource.Reset();
			while (enSource.hasMoreElements())
			{
				string sMetaclass = enSource.next();
				if (!htExceptions.ContainsKey(sMetaclass))
				{
					arrResult.Add(sMetaclass);
				}
			}

			return EnumerationConverter.CreateStringEnumeration(arrResult);
		}
		#endregion

        #region Private

		private static void CollectMetaclassNames()
		{
			Elrevia.Together.OpenAPI3.Model.Elements.Metaclass dummy = default(Elrevia.Together.OpenAPI3.Model.Elements.Metaclass);
			System.Type	t;

			t = typeof(Elrevia.Together.OpenAPI3.Model.Elements.Metaclass);
			FieldInfo[] fiFields = t.GetFields(BindingFlags.Public | BindingFlags.Static);

			for (int i = 0; i < fiFields.Length; i++)
			{
				FieldInfo f		= fiFields[i];
				// The fields are static, so the instance passed to GetValue is ignored. Fields
				// whose value is null or not a string yield null here and are skipped.
				string	  sName = f.GetValue(dummy) as string;

				// collect all Metaclasses which are public and static string fields
				if (sName != null)
				{
					metaclassNames.Add(sName);
				}
			}
		}

		/// <summary>
		/// Hashtable.Add throws on a repeated key, so each name may appear only once. Names
		/// gathered by reflection but missing here get mask 0 and never match in GetMetaclasses.
		/// </summary>
		private static void RegisterMetaclassMasks()
		{

			metaclassMasks.Add(("Package"), (17));
			metaclassMasks.Add(("Class"), (17));
			metaclassMasks.Add(("Interface"), (25));
			metaclassMasks.Add(("Attribute"), (17));
			metaclassMasks.Add(("Operation"), (17));
			metaclassMasks.Add(("Property"), (17));
			metaclassMasks.Add(("Generalization Link"), (26));
			metaclassMasks.Add(("Implementation Link"), (26));
			metaclassMasks.Add(("Association Link"), (18));
			metaclassMasks.Add(("Dependency Link"), (26));
			metaclassMasks.Add(("Package Diagram"), (20));
			metaclassMasks.Add(("Class Diagram"), (20));
			metaclassMasks.Add(("Use Case Diagram"), (12));
			metaclassMasks.Add(("Interaction Diagram"), (12));
			metaclassMasks.Add(("State Diagram"), (12));
			metaclassMasks.Add(("Activity Diagram"), (12));
			metaclassMasks.Add(("Component Diagram"), (12));
			metaclassMasks.Add(("Deployment Diagram"), (12));
			metaclassMasks.Add(("Note"), (25));
			metaclassMasks.Add(("Object"), (25));
			metaclassMasks.Add(("Actor"), (9));
			metaclassMasks.Add(("Use Case"), (9));
			metaclassMasks.Add(("Extension Point"), (9));
			metaclassMasks.Add(("System Boundary"), (9));
			metaclassMasks.Add(("State"), (9));
			metaclassMasks.Add(("Start State"), (9));
			metaclassMasks.Add(("End State"), (9));
			metaclassMasks.Add(("History"), (9));
			metaclassMasks.Add(("Synchronization Bar"), (9));
			metaclassMasks.Add(("Activity"), (9));
			metaclassMasks.Add(("Decision"), (9));
			metaclassMasks.Add(("Signal Receipt"), (9));
			metaclassMasks.Add(("Signal Sending"), (9));
			metaclassMasks.Add(("Swimlane"), (9));
			metaclassMasks.Add(("Subsystem"), (9));
			metaclassMasks.Add(("Component"), (9));
			metaclassMasks.Add(("Node"), (9));
			metaclassMasks.Add(("Activation"), (9));
			metaclassMasks.Add(("Conditional Block"), (9));
			metaclassMasks.Add(("Note Link"), (26));
			metaclassMasks.Add(("Communicates Link"), (10));
			metaclassMasks.Add(("Extends Link"), (10));
			metaclassMasks.Add(("Includes Link"), (10));
			metaclassMasks.Add(("Message Link"), (10));
			metaclassMasks.Add(("Return Link"), (10));
			metaclassMasks.Add(("Collaboration Link"), (10));
			metaclassMasks.Add(("Aggregates Link"), (10));
			metaclassMasks.Add(("Transition"), (10));
			metaclassMasks.Add(("Object Flow"), (10));
			metaclassMasks.Add(("Supports Link"), (10));
		}

		private static int GetMetaclassMask(string sMetaclass)
		{
			int nResult = 0;
			// The Hashtable indexer returns null for an unknown key, and that case becomes mask 0.
			object objValue = metaclassMasks[sMetaclass];
			if (objValue != null)
			{
				nResult = (int) objValue;
			}

			return nResult;
		}
		#endregion
		#endregion
	}
}
