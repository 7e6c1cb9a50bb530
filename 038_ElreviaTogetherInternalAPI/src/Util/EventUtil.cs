using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.Together.InternalAPI.Util {
	/// <summary>
	/// Utility class for event handling.
	/// </summary>
	public class EventUtil {
		public const int WM_KEYDOWN = 0x0100;
		public const int WM_KEYUP = 0x101;
		public const int VK_SHIFT = 0x10;
		public const int VK_CONTROL = 0x11;
		public const int VK_ALT = 0x12;
		/// <summary>
		/// GetKeyState reports the key state as of the message being processed, not the live
		/// keyboard.
		/// </summary>
		[DllImport("User32.dll", CallingConvention=CallingConvention.StdCall)]
		public static extern short GetKeyState(int VirtualKey);
		public static byte HIBYTE(short value) {
			return (byte) (value >> 8);
		}

		/// <summary>
		/// Represents current key with modifiers and checks if modifier keys were pressed.
		/// </summary>
		/// <param name="message">The given event message.</param>
		/// <returns>The key with current modifier keys.</returns>
		public static Keys ProcessKeyMessage(System.Windows.Forms.Message message) {
			// WParam holds the virtual-key code of the key message.
			Keys keyData = (Keys)(int)message.WParam;
			bool control = false;
			bool shift = false;
			bool alt = false;

			short keyState = GetKeyState(VK_SHIFT);
			// The high-order bit of GetKeyState's result is set while the key is down; HIBYTE &
			// 128 tests that bit.
			shift =  (128 == (HIBYTE(keyState) & 128));
			keyState = GetKeyState(VK_CONTROL);
			control =  (128 == (HIBYTE(keyState) & 128));
			keyState = GetKeyState(VK_ALT);
			alt =  (128 == (HIBYTE(keyState) & 128));

			if (shift) {
				keyData |= Keys.Shift;
			}
			if (control) {
				keyData |= Keys.Control;
			}
			if (alt) {
				keyData |= Keys.Alt;
			}
			// Both branches return the same value; the key is returned with or without modifiers.
			if (alt || shift || control) {
				return keyData;
			}

			return keyData;
		} // end of ProcessKeyMessage
		/// <summary>
		/// Checks whether the specified message is a key-down message.
		/// </summary>
		/// <param name="message">Message to check.</param>
		public static bool IsKeyDown(System.Windows.Forms.Message message) {
			return (message.Msg == WM_KEYDOWN);
		}
		public static bool IsKeyUp(System.Windows.Forms.Message message) {
			return (message.Msg == WM_KEYUP);
		}
	
	}
}
