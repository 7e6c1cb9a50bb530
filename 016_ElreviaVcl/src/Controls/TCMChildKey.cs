/*
 * Gives typed access to a child key message: the low word of WParam is the character code and
 * LParam is the sending window handle, on a new message or on a wrapped TMessage.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.SysConst;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl.Controls
{
	/// <summary>
	/// Message structure for a child key press
	/// </summary>
    public class TCMChildKey : TWMNoParams
    {
		[Browsable(false)]
		public ushort CharCode
		{
			get
			{
				// Only the low 16 bits of WParam are read, so anything in the high word is ignored
				// here.
				return GetWParamLo();
			}
			set
			{
				SetWParamLo( value);
			}
		}

		[Browsable(false)]
		public uint Sender
		{
			// The HWND attributes mark both the returned value and the set value as a window
			// handle kept in LParam.
			[return: HWND]
			get
			{
				return GetLParamHWND();
			}
			[param: HWND]
			set
			{
				SetLParamHWND( value);
			}
		}

		public TCMChildKey() : base()
        {
        }

		/// <summary>
		/// Wraps an existing TMessage.
		/// </summary>
		/// <param name="Message"></param>
		public TCMChildKey(TMessage Message) : base(Message)
        {            
        }
    }
}
