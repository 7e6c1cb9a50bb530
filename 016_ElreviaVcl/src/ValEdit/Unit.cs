/*
 * Builds one key=value text line from a key and a value; the static constructor only calls dhp,
 * whose body is empty.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ValEdit
{
	public class Unit
	{
		static Unit()
		{
			dhp();
		}

		/// <summary>
		/// Example: key Width and value 10 give Width=10.
		/// </summary>
		internal static string FormatLine([In] string key, [In] string value)
		{
			return Elrevia.Vcl.Units.SysUtils.Format("%s=%s", (new object[] { key, value }));
		}

		public static void dhp()
		{
		}
	}
}
