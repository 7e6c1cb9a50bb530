namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Represents single participant, while participants are uses to link diagram elements.
	/// </summary>
	public class DSParticipant : IDSParticipant
	{
		/// <summary>
		/// Participants are matched by FQName in Find and SetId, but by uid in hasParticipant and
		/// Remove.
		/// </summary>
		private string sFQName;
		private string role;
		private int id;
		private string uid;

		public DSParticipant(string sFQName, string sRole)
		{
			this.sFQName    = sFQName;
			this.role       = sRole;
			// -1 means unresolved until setId is called; IsResolved compares against it.
			id              = -1;
		}
		
		#region Interface members

		// Interface methods

		/// <summary>
		/// Gets element's FQName.
		/// </summary>
		public string FQName
		{
			get { return sFQName; }
			set { this.sFQName = value; }
		}
		
		/// <summary>
		/// Gets element's Id.
		/// </summary>
		public int Id { get { return id; } }
		
		/// <summary>
		/// Sets element's Id.
		/// </summary>
		public void setId(int nNewId) 
		{ 
			id = nNewId;
		}
		public void setUid( string uid )
		{
			this.uid =uid;
		}
		public string getUid()
		{
			return uid;
		}
		public bool IsResolved { get { return !(id == -1); } }
		#endregion
				
		/// <summary>
		/// Gets role's name.
		/// </summary>
		public string Role { get { return role; } set { this.role = value; } }
	}
}
