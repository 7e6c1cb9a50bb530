/*
 * Declares the control-panel applet message numbers as public constants. It also gives the applet
 * procedure and info record types their extra names, as private static fields of a nested class.
 * The static constructor runs the class constructors of the System, Messages and Windows units
 * before it calls auf, so their static state is set up first.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System;
using System.Runtime.Versioning;
using System.Security;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
	public sealed class Cpl
	{
		// Constants
		public const UInt16 WM_CPL_LAUNCH = 2024; // $7e8
		public const UInt16 WM_CPL_LAUNCHED = 2025; // $7e9
		public const byte CPL_DYNAMIC_RES = 0; // $0
		public const byte CPL_INIT = 1; // $1
		public const byte CPL_GETCOUNT = 2; // $2
		public const byte CPL_INQUIRE = 3; // $3
		public const byte CPL_SELECT = 4; // $4
		public const byte CPL_DBLCLK = 5; // $5
		public const byte CPL_STOP = 6; // $6
		public const byte CPL_EXIT = 7; // $7
		public const byte CPL_NEWINQUIRE = 8; // $8
		public const byte CPL_STARTWPARMS = 9; // $9
		/// <summary>
		/// CPL_SETUP sits at 200, well apart from the run of 0 to 9 above it.
		/// </summary>
		public const byte CPL_SETUP = 200; // $c8

		// Variables
		private static class TypeAliases
		{
			private static APPLET_PROC APPLET_PROC;
			private static APPLET_PROC TCPLApplet;
			private static tagCPLINFO tagCPLINFO;
			private static tagCPLINFO CPLINFO;
			private static tagCPLINFO TCPLInfo;
			private static tagNEWCPLINFO tagNEWCPLINFO;
			private static tagNEWCPLINFOA tagNEWCPLINFOA;
			private static tagNEWCPLINFOW tagNEWCPLINFOW;
			private static tagNEWCPLINFO NEWCPLINFO;
			private static tagNEWCPLINFOA NEWCPLINFOA;
			private static tagNEWCPLINFOW NEWCPLINFOW;
			private static tagNEWCPLINFO TNewCPLInfo;
			private static tagNEWCPLINFOA TNewCPLInfoA;
			private static tagNEWCPLINFOW TNewCPLInfoW;
		}

		/// <summary>
		/// The constructor starts the other units one after another, and the empty auf is called
		/// only after all of them have run.
		/// </summary>
		static Cpl()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Cpl).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			auf();
		}

		/// <summary>
		/// The body is empty, so the call at the end of the static constructor has no effect of its
		/// own.
		/// </summary>
		public static void auf()
		{
		}
	} // Cpl
} // Elrevia.Vcl.Units
