using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.Model3.Elements.Transaction
{
	/// <summary>
	/// Types of model events processed at the end of a transaction.
	/// </summary>
	internal enum ModelEventType { 
		/// <summary>
		/// These are the kinds of model events that are processed at the end of a transaction.
		/// </summary>
		NoEvent,
		SynchroAdded,					// model synchronized (e_Added)
		SynchroDeleted,					// model synchronized (e_Deleted)
		InvalidateChildrens,			// we need to invalidate our children (e_ToBeChanged)
		SynchroModified,				// model synchronized (e_Changed)
		PropertyChanged,				// property changed (we fire events most likely for this)
		EntityAdded,					// new enity added into registry holder
		EntityDeleted,					// registry holder entity deleted
		ParticipantAdded,				// new participant added into registry holder
		ParticipantDeleted,				// registry holder entity deleted
		ParticipantReplaced,			// the enity was moved
		RefCollectionAdded,		
		RefCollectionDeleted,
		ReferenceAdded,
		ReferenceDeleted,
		EntityCut
	}
}
