/*
 * Connects an action to a TActionClientItem so later changes to the action reach the item and its
 * control. Each Is...Linked check adds to the inherited test that the item's current value still
 * equals the action's, and each Set... override passes a new value on only when that check holds,
 * so a value changed by hand on the item stops following the action. Enabled, hint and click
 * handler live on the item's control, so their checks fail while no control exists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ActnMan
{
	public partial class TActionClientLink : ActnList.TActionLink
	{
		protected internal TActionClientItem FClient;
		
		protected override void AssignClient(object AClient)
		{
			FClient = (TActionClientItem)AClient;
		}
		
		protected override bool IsCaptionLinked()
		{
			bool Result = base.IsCaptionLinked() && (FClient.Caption ?? "") == (( Action as TCustomAction ).Caption ?? "");

			// With AutoHotKeys on, a caption that differs only by the hotkey marker still counts
			// as linked.
			if(!Result && ( FClient.Collection as TActionClients ).AutoHotKeys)
				Result = (Elrevia.Vcl.Menus.Unit.StripHotkey(FClient.Caption) ?? "") == ((( Action as TCustomAction )).Caption ?? "");
			
			return Result;
		}	
		
		protected override bool IsEnabledLinked()
		{
			if(base.IsEnabledLinked() && FClient.fControl != null && FClient.fControl.Enabled == ( Action as TCustomAction ).Enabled)
				return true;
			else
				return false;
		}	
		
		protected override bool IsHelpContextLinked() 
		{
			if(base.IsHelpContextLinked() && FClient.HelpContext == ( Action as TCustomAction ).HelpContext)
				return true;
			else
				return false;
		}

		protected override bool IsHintLinked()
		{
			if(base.IsHintLinked() && FClient.fControl != null && (FClient.fControl.Hint ?? "") == (( Action as TCustomAction ).Hint ?? ""))
				return true;
			else
				return false;
		}	
		
		protected override bool IsImageIndexLinked() 
		{
			if(base.IsImageIndexLinked() && FClient.ImageIndex == (( Action as TCustomAction )).ImageIndex)
				return true;
			else
				return false;
		}			
		
		protected override bool IsOnExecuteLinked()
		{
			if
			(
				base.IsOnExecuteLinked() && 
				FClient.fControl != null && 
				(
					(FClient.fControl.get_OnClick() == null && Action.get_OnExecute() == null) || 
					( FClient.fControl.get_OnClick() != null && Elrevia.Vcl.Classes.Unit.DelegatesEqual( ( FClient.fControl.get_OnClick() as Delegate ), ( Action.get_OnExecute() as Delegate ) ) )
				)
			)
				return true;
			else
				return false;
		}	
		
		protected override bool IsShortCutLinked()
		{
			if(base.IsShortCutLinked() && FClient.ShortCut == ( Action as TCustomAction ).ShortCut)
				return true;
			else
				return false;
		}
		
		protected override bool IsVisibleLinked()
		{
			if(base.IsVisibleLinked() && FClient.Visible == ( Action as TCustomAction ).Visible)
				return true;
			else
				return false;
		}
		
		protected internal virtual bool DoShowHint(ref string HintStr)
		{
			bool Result = true;

			// When the action accepts the hint, the application shows shortcuts in hints, a
			// shortcut is set and the hint is not empty, the shortcut text is appended in
			// brackets. Result is always true.
			if
			(
				(Action is TCustomAction) && ( Action as TCustomAction ).DoHint(ref HintStr) && Elrevia.Vcl.Forms.Unit.Application.HintShortCuts &&
				( Action as TCustomAction ).ShortCut!= 0 && !string.IsNullOrEmpty(HintStr)
			)
			{
				HintStr = Elrevia.Vcl.Units.SysUtils.Format("%s (%s)", new object[]{HintStr, Elrevia.Vcl.Menus.Unit.ShortCutToText(( Action as TCustomAction ).ShortCut)});
			}
			
			return Result;
		}
		
		protected override void SetCaption([In] string Value)
		{
			if(IsCaptionLinked())
				FClient.Caption = Value;
		}
		
		protected override void SetChecked(bool Value)
		{
			base.SetChecked(Value);
			
			// Only a repaint is needed here; the control reads the checked state itself when
			// drawing.
			if(IsCheckedLinked() && FClient.fControl != null )
				FClient.fControl.Invalidate();
		}		
		
		protected override void SetEnabled(bool Value)
		{
			if(IsEnabledLinked())
				FClient.fControl.Enabled = Value;
		}		

		protected override void SetHint([In] string Value) 
		{
			if(IsHintLinked())
				FClient.fControl.Hint = Value;
		}	
		
		protected override void SetHelpContext(THelpContext Value) 
		{
			if(IsHelpContextLinked())
				FClient.HelpContext = Value;
		}

		protected override void SetImageIndex(int Value) 
		{
			if(IsImageIndexLinked())
				FClient.ImageIndex = Value;
		}	
		
		protected override void SetOnExecute(TNotifyEvent Value)
		{
			if(IsOnExecuteLinked())
				FClient.fControl.set_OnClick(Value);
		}		
		
		protected override void SetShortCut(TShortCut Value)
		{
			if(IsShortCutLinked())
				FClient.ShortCut = Value;
		}
		
		protected override void SetVisible(bool Value)
		{
			if(IsVisibleLinked())
				FClient.Visible = Value;
		}
		
		static TActionClientLink()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		public TActionClientLink(object AClient) : base(AClient)
		{
        }
	}
	
	public class TActionClientLinkClass : TAliasTypeBase
	{
		public TActionClientLinkClass()
		{
		}

		public Type GetOriginalType()
		{
			// Gives the link type this alias stands for.
			return typeof(TActionClientLink);
		}
	}	
}
