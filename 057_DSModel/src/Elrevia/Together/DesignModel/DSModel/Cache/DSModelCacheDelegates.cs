namespace Elrevia.Together.DesignModel.DSModel.Cache {
	/// <summary> Defines a delegate method that is to be called when an element is going to be deleted. </summary>
	public delegate void OnDeletedHandler(DSBaseElement objSender);
	
	/// <summary> Defines a delegate method that is to be called when an element is renamed. </summary>
	public delegate void OnRenameHandler(DSBaseElement objSender, string sNewFQName);
	
	/// <summary> Defines a delegate method that is to be called when a new Id of an element is about to set. </summary>
	public delegate void OnSetIdHandler(DSBaseElement objSender);

}
