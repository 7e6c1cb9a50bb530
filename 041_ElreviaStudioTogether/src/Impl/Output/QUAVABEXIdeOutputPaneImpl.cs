using System;
using System.Text.RegularExpressions;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.IDECore.Output;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Studio.Together.Impl.Output
{
	/// <summary>
	/// This class implements IIdeOutputPane interface.
	/// </summary>
	public class QUAVABEXIdeOutputPaneImpl : IIdeOutputPane
	{
		/// <summary>
		/// The title comes from the resource string DefaultMessagePaneTitle, read once when the
		/// class is first used.
		/// </summary>
		static public readonly QUAVABEXIdeOutputPaneImpl DefaultPane = 
			new QUAVABEXIdeOutputPaneImpl( ResourcesAccess.ResManager.CallerResourceProvider().GetString("DefaultMessagePaneTitle")  );

		private IOTAMessageGroup msgGroup = null;
		private string groupName = String.Empty;

		public QUAVABEXIdeOutputPaneImpl ( string name )
		{			
			groupName = name;
		}

		/// <summary>
		/// Creates IOTAMessageGroup instance if this output pane wrapper doesn't have one
		/// </summary>
		private void InitGroup()
		{
			// The group is resolved lazily and cached, so later calls reuse the same IDE group.
			if ( null != msgGroup )
				return;

			// An existing group is reused only when it implements IIdeOutputPane; otherwise a new
			// group with the same name is added.
			if( DelphiUtils.MessageService.GetGroup( groupName ) is IIdeOutputPane )
			{
				msgGroup = DelphiUtils.MessageService.GetGroup( groupName );
				return ;
			}
			msgGroup = DelphiUtils.MessageService.AddMessageGroup( groupName );
			// Only groups created here get AutoScroll; reused groups keep their own setting.
			msgGroup.AutoScroll = true;
		}

		/// <summary>
		/// Appends text to the pane contents and activates the pane if necessary
		/// </summary>
		/// <param name="sText">
		///		The text which is to be appended.
		/// </param>
		/// <param name="blnActivate">
		///		boolean value indicating if the pane is to be activated/brought to front after the text is out put.
		/// </param>
		public void OutputText(String sText, bool blnActivate)	
		{		
			InitGroup();
			OutputText( sText );
			if( blnActivate )
				DelphiUtils.MessageService.ShowMessageView( msgGroup );
		}

		/// <summary>
		/// Appends text to the pane contents.
		/// </summary>
		/// <param name="sText">
		///		The text which is to be appended.
		/// </param>
		public void OutputText(String sText)	
		{						
			InitGroup();
			//Parse the text by \r\n or \n or \r
			Regex reg = new Regex(@"[\r\n]+");
			string [] resultText = reg.Split( sText );
			
			foreach ( string text in resultText )
			{
				// Lines holding only whitespace are dropped, so nothing is added for them.
				if( text.Trim().Length == 0 )
					continue;
				//replace the '\t' character
				string tmp = text.Replace("\t", "    " );
				QUAVABEXCustomMessage msg = new QUAVABEXCustomMessage( null, tmp );
				DelphiUtils.MessageService.AddCustomMessage( msg, msgGroup );
			}
		}

		/// <summary>
		/// Clears the pane content.
		/// </summary>
		public void Clear()		
		{			
			InitGroup();
			DelphiUtils.MessageService.ClearMessageGroup( msgGroup );
		}

		/// <summary>
		/// Brings the pane to front of the output window.
		/// </summary>
		public void Activate()	
		{
			InitGroup();
			DelphiUtils.MessageService.ShowMessageView( msgGroup ); 				
		}
	}
}
