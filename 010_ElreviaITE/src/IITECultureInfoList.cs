/*
 * COM-visible, read-only list of IITECultureInfo entries, with lookup by locale ID and access to
 * the current and current UI cultures.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.ITE
{
	[Guid("DEDCC83F-FC00-492C-BC61-31F04EE862E7")]
	[ComVisible(true)]
	public interface IITECultureInfoList
	{
		int Count {get;}
		int IndexOfLCID(int LocaleID);
		IITECultureInfo this[int index] { get; }
		IITECultureInfo CurrentCultureInfo { get; }
		IITECultureInfo CurrentUICultureInfo { get; }
	}
}
