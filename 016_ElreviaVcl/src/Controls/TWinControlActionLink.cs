/*
 * Links an action to a windowed control: assigning a client stores it as a TWinControl, the help
 * context counts as linked exactly when help is linked, and help context changes go to the base
 * link.
 */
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
    /// TWinControlActionLink class inherits TControlActionLink and is used to link windows
    /// to TAction
    /// </summary>
    public partial class TWinControlActionLink : TControlActionLink
    {
		protected override void AssignClient(object AClient)
		{
			base.AssignClient( AClient);
            // The cast runs after the base assignment, so a client that is not a TWinControl
            // throws InvalidCastException at this point.
            FClient = (TWinControl)AClient;
		}

		protected internal override bool IsHelpContextLinked() 
		{
			// Ties this answer to IsHelpLinked, so both report the same linking state.
			return  IsHelpLinked();
		}

		protected internal override void SetHelpContext(THelpContext Value)
		{
			base.SetHelpContext( Value);
		}

		public TWinControlActionLink(object AClient) : base(AClient)
        {
        }
    }
}
