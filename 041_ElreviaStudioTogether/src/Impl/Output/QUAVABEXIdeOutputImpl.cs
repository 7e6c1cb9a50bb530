using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.IDECore.Output;

namespace Elrevia.Studio.Together.Impl.Output
{
	/// <summary>		
	/// Implementaton of IIdeOutput interface.
	/// </summary>
	public class QUAVABEXIdeOutputImpl : IIdeOutput 
	{
		public QUAVABEXIdeOutputImpl()
		{
		}

		#region IIdeOutput Members

		/// <summary>
		/// Returns null when the IDE has no group with this name, or when that group does not
		/// implement IIdeOutputPane.
		/// </summary>
		public IIdeOutputPane this[string sName]
		{
			get 
			{
				IIdeOutputPane group = DelphiUtils.MessageService.GetGroup( sName ) as IIdeOutputPane;
				return group;
			}
		}

		/// <summary>
		/// Gets or sets the IDE's output window visibility.
		/// </summary>
		/// <value>
		///		boolean value indicating whether the IDE's output window  is visible or not.
		/// </value>
		public bool Visible 
		{
			get
			{
				//Always visible
				return true;
			}
			set 
			{							
				//Can't change visibility...
			}
		}

		/// <summary>
		/// Adds an output pane with a given name to this output.
		/// </summary>
		/// <param name="sName">
		///		The name of the output pane to add.
		/// </param>
		/// <returns>
		///		The existing output pane with this name, or a newly created instance for IIdeOutputPane.
		/// </returns>
		public IIdeOutputPane Add(string sName) 
		{
			// A new pane is not registered here; its IDE group is created only when the pane is
			// first written to, cleared or activated.
			if ( null != this[ sName ] )
				return this[ sName ];
			return new QUAVABEXIdeOutputPaneImpl( sName );
			
		}

		/// <summary>
		/// Provide default output pane of this output.
		/// </summary>
		public IIdeOutputPane DefaultPane 
		{
			get 
			{
				return QUAVABEXIdeOutputPaneImpl.DefaultPane;
			}
		}
		#endregion
	}
}
