/*
 * Keeps one shared TClipboard in the static field a, created on first use by Clipboard() and
 * replaceable through SetClipboard. The static constructor first runs the class constructors of
 * the units this one depends on, then registers Finalization to free the current instance at
 * shutdown, and finally calls dhk. dhk registers two clipboard formats and clears a.
 */
using System.Security;
using System.Resources;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi;
using Elrevia.Vcl.Clipbrd;
namespace Elrevia.Vcl.Clipbrd {
	public partial class Unit {
		public static ushort CF_PICTURE;
		public static ushort CF_COMPONENT;
		static Unit() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
			Elrevia.Delphi.Units.System.AddFinalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
			dhk();
		}
		/// <summary>
		/// Each call after the first returns the same object, until SetClipboard stores a different
		/// one.
		/// </summary>
		public static TClipboard Clipboard() {
			if (a == null) a = new TClipboard();
			return a;
		}
		/// <summary>
		/// Returns the previous instance, which may be null, without freeing it, so the caller then
		/// owns it. Finalization frees only whatever is stored at shutdown.
		/// </summary>
		public static TClipboard SetClipboard(TClipboard NewClipboard) {
			TClipboard __result = default(TClipboard);
			__result = a;
			a = NewClipboard;
			return __result;
		}
		public static void Finalization() {
			try {
				a.Free();
			}
			finally {
			}
		}
		public static void dhk() {
			// Registered clipboard format IDs fall in 0xC000–0xFFFF, so the narrowing cast to
			// ushort keeps the full value.
			CF_PICTURE = ((ushort)Elrevia.Vcl.Windows.Unit.RegisterClipboardFormat("Delphi Picture"));
			CF_COMPONENT = ((ushort)Elrevia.Vcl.Windows.Unit.RegisterClipboardFormat("Delphi Component"));
			a = null;
		}
	}
}
