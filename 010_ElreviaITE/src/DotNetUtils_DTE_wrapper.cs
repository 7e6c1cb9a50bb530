/*
 * Exposes the system's cultures through the IITECultureInfo interfaces. ITECultureInfoList builds
 * one array at construction: neutral cultures first, then specific cultures, each group sorted by
 * name without regard to case. It hands out new ITECultureInfo wrappers per index and for the
 * current cultures. Indexes returned by IndexOfLCID address that same array.
 */
namespace Elrevia.ITE
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Collections;
	using System.Runtime.InteropServices;


	/// <summary>
	/// Helper class for ITECultureInfo
	/// </summary>
	[ComVisible(false)]
	public class ITECultureInfo : IITECultureInfo
	{
		private CultureInfo cultureInfo;

		public ITECultureInfo(CultureInfo ACultureInfo)
		{
			cultureInfo = ACultureInfo;
		}

		public int LCID
		{
			get
			{
				return cultureInfo.LCID;
			}
		}

		public int CodePage
		{
			get
			{
				// When the culture has no TextInfo, the invariant culture's ANSI code page is
				// returned instead.
				if (cultureInfo.TextInfo != null)
					return cultureInfo.TextInfo.ANSICodePage;
				else
					return CultureInfo.InvariantCulture.TextInfo.ANSICodePage;
			}
		}

		public string Name
		{
			get
			{
				return cultureInfo.Name;
			}
		}

		public string DisplayName
		{
			get
			{
				return cultureInfo.DisplayName;
			}
		}
	}


	/// <summary>
	/// Helper class for ITECultureInfo
	/// </summary>
	[ComVisible(true)]
	[GuidAttribute("E942573D-51AC-4C58-BB91-7FAC5C2B7BA1")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ITECultureInfoList : IITECultureInfoList
	{
		private CultureInfo[] list;

		/// <summary>
		/// Retrieve a list (stored in *list*) of culture info objects representing both neutral and specific cultures.
		/// </summary>	
		public ITECultureInfoList()
		{
			IComparer cmp = new CultureInfoComparer();

			// First add neutral cultures
			CultureInfo[] neutralList = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
			Array.Sort(neutralList, cmp);
			int neutralCount;
			// The invariant culture has an empty name, so after sorting by name it can only be
			// first; checking element 0 is enough to drop it. For example, 100 neutral cultures
			// with the invariant one at index 0 give neutralCount 1 and neutralUsed 99.
			if ((neutralList.Length > 0) && (neutralList[0].Name == String.Empty))
				neutralCount = 1;   // Exclude invariant culture
			else
				neutralCount = 0;
			int neutralUsed = neutralList.Length - neutralCount;

			// Then add specific cultures
			CultureInfo[] specificList = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
			Array.Sort(specificList, cmp);

			// Finally, combine them
			this.list = new CultureInfo[neutralUsed + specificList.Length];
			// Neutral cultures fill indexes 0 to neutralUsed-1 and specific cultures follow, so
			// list order is group first, then name.
			Array.Copy(neutralList, neutralCount, this.list, 0, neutralUsed);
			specificList.CopyTo(this.list, neutralUsed);
		}

		public int Count
		{
			get { return this.list.Length; }
		}

		/// <summary>
		/// A linear scan returns the first index whose LCID matches, or -1 when none does.
		/// </summary>
		public int IndexOfLCID(int LocaleID)
		{
			for (int I = 0; I < this.list.Length; I++)
			{
				if (this.list[I].LCID == LocaleID)
					return I;
			}
			return -1;
		}

		public IITECultureInfo this[int index]
		{
			// Every access builds a new wrapper over the stored CultureInfo. An index outside 0 to
			// Count-1 throws from the array access.
			get { return new ITECultureInfo(this.list[index]); }
		}

		public IITECultureInfo CurrentCultureInfo
		{
			get
			{
				return new ITECultureInfo(CultureInfo.CurrentCulture);
			}
		}

		public IITECultureInfo CurrentUICultureInfo
		{
			get
			{
				return new ITECultureInfo(CultureInfo.CurrentUICulture);
			}
		}

		class CultureInfoComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// The third argument true makes the name comparison ignore case.
				return String.Compare(((CultureInfo)x).Name, ((CultureInfo)y).Name, true);
			}
		}
	}
}
