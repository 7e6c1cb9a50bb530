/*
 * Links a TSpeedButton to an action so that the action's Checked and GroupIndex values reach the
 * button's Down and GroupIndex only while the two already agree. AssignClient stores the typed
 * client, the IsXLinked checks decide whether the link holds, and the setters write through only
 * when it does.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Buttons
{
	public partial class TSpeedButtonActionLink: Elrevia.Vcl.Controls.TControlActionLink
	{
		protected override void AssignClient(object AClient)
		{
			base.AssignClient(AClient);
			// The cast throws if the client is not a TSpeedButton; every later member reads
			// FClient.
			this.FClient = (TSpeedButton)AClient;
		}

		protected internal override bool IsCheckedLinked()
		{
			int linked;
			// Linked only if the base link holds, the button is in a non-zero group that allows
			// all up, and its Down already equals the action's Checked.
			if (!base.IsCheckedLinked() || this.FClient.GroupIndex == 0 || !this.FClient.AllowAllUp || this.FClient.Down != ((Elrevia.Vcl.ActnList.TCustomAction)base.Action).Checked) linked = 0; else linked = 1;
			return linked != 0;
		}

		protected internal override bool IsGroupIndexLinked()
		{
			int linked;
			// Linked only if a client is set and its GroupIndex equals the action's GroupIndex.
			if (this.FClient == null || this.FClient.GroupIndex != ((Elrevia.Vcl.ActnList.TCustomAction)base.Action).GroupIndex) linked = 0; else linked = 1;
			return linked != 0;
		}

		protected internal override void SetGroupIndex(int Value)
		{
			// The new value is written only while the indices still match, so an unrelated button
			// group is left unchanged.
			if (this.IsGroupIndexLinked()) this.FClient.GroupIndex = Value;
		}

		protected internal override void SetChecked(bool Value)
		{
			if (this.IsCheckedLinked()) this.FClient.Down = Value;
		}

		static TSpeedButtonActionLink()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
		}

		public TSpeedButtonActionLink(object AClient) : base(AClient)
		{
		}
	}
}
