/*
 * Holds three static tables of name strings and a type initializer. The initializer runs the
 * listed units' class constructors in order and then calls an empty Initialization.
 */
using Elrevia.Delphi;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Themes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.MMSystem;

namespace Elrevia.Vcl.MPlayer
{
	public class Unit
	{
		/// <summary>
		/// Three codes, valid indexes 0 to 2; any other index throws IndexOutOfRangeException.
		/// </summary>
		internal static readonly string[] ButtonStateNames = new string[]{"EN", "DI", "CL"};
		/// <summary>
		/// Nine names at indexes 0 to 8, in the order listed.
		/// </summary>
		internal static readonly string[] ButtonTypeNames = new string[]
				{
					"MPPLAY", "MPPAUSE", "MPSTOP", "MPNEXT", "MPPREV", "MPSTEP"
					, "MPBACK", "MPRECORD", "MPEJECT"
				};
		/// <summary>
		/// Thirteen entries; index 0 is an empty string, so a lookup at 0 yields "" rather than a
		/// name.
		/// </summary>
		internal static readonly string[] DeviceTypeNames = new string[]
				{
					"", "AVIVideo", "CDAudio", "DAT", "DigitalVideo", "MMMovie"
					, "Other", "Overlay", "Scanner", "Sequencer", "VCR", "Videodisc"
					, "WaveAudio"
				};
		/// <summary>
		/// Runs each dependency's type initializer before Initialization, so those units are set up
		/// first. The runtime runs each initializer once, so units already initialized are skipped.
		/// </summary>
		static Unit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.MMSystem.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			Initialization();
		}
		
		/// <summary>
		/// Empty; its only call shown is from the static constructor.
		/// </summary>
		public static void Initialization() {}
	} // Unit
}
