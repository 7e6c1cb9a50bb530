/*
 * TButtonActionLink ties a TButtonControl to an action. It stores the client under its button type
 * and pushes the action's Checked value to the button. It does so only when the base link and the
 * current states agree, and holds ClicksDisabled up during the change.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Security.Permissions;
using WMMessages = Elrevia.Vcl.Messages.Unit;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.SysUtils;
using RTLConsts = Elrevia.Vcl.RTLConsts;
using static Elrevia.Vcl.StdCtrls.Unit;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Forms;

namespace Elrevia.Vcl.StdCtrls {
public partial class TButtonActionLink : TWinControlActionLink
{
	protected override void AssignClient(object AClient)
	{
		base.AssignClient(AClient);
		FClient = (TButtonControl) AClient;
	}

	/// <summary>
	/// Counts as linked only if the base link is checked-linked and the button's Checked already
	/// equals the action's Checked.
	/// </summary>
	protected internal override bool IsCheckedLinked()
	{
		return base.IsCheckedLinked() && FClient.get_Checked() == ((ActnList.TCustomAction) Action).Checked;
	}
					
	protected internal override void SetChecked(bool Value)
	{
		if (IsCheckedLinked())
		{
			// The flag is raised around set_Checked and cleared in finally, so it is reset even if
			// setting Checked throws.
			FClient.ClicksDisabled = true;
			try
			{
				FClient.set_Checked(Value);
			}
			finally
			{
				FClient.ClicksDisabled = false;
			}
		}
	}

	public TButtonActionLink(object AClient) : base(AClient)
	{
		
	}

}
}
