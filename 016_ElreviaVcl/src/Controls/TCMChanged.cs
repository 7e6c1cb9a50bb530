/*
 * Wraps a message derived from TWMNoParams and exposes its LParam as the integer Child, either on
 * a new message or on an existing TMessage passed to the constructor.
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
	/// Message structure 
	/// </summary>
    public class TCMChanged : TWMNoParams
    {
		[Browsable(false)]
		public int Child 
		{
			get
			{
				// Child has no storage of its own; reading or setting it goes straight to LParam.
				return GetLParam();
			}
			set
			{
				SetLParam( value);
			}
		}

		public TCMChanged() : base()
        {
        }

		/// <summary>
		/// Wraps an existing TMessage.
		/// </summary>
		/// <param name="Message"></param>
		public TCMChanged(TMessage Message) : base(Message)
        {            
        }
    }
}
