namespace Elrevia.Together.OpenAPI3.Model.Extension.Performers
{
	/// <summary>
	/// Define an initial set of constants for mapping through integers
	/// </summary>
	public class PerformerMap
	{
		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum Category {
			/// <summary>
			/// Name value associated to this performer is of Property metaclass.
			/// </summary>
			Property = 1,
			/// <summary>
			/// Name value associated to this performer is ChildNodes metaclass.
			/// </summary>
			ChildNodes = 2,
			/// <summary>
			/// Name value associated to this performer is ChildLinks metaclass.
			/// </summary>
			ChildLinks = 3,
			/// <summary>
			/// Name value associated to this performer is Create metaclass.
			/// </summary>
			Create = 4,
			/// <summary>
			/// Name value associated to this performer is Delete metaclass.
			/// </summary>
			Delete = 5,
			/// <summary>
			/// Name value associated to this performer is Link metaclass.
			/// </summary>
			Link = 6,
			/// <summary>
			/// Name value associated to this performer is ChildRefCollections metaclass.
			/// </summary>
			ChildRefCollections = 7,
			/// <summary>
			/// Name value associated to this performer is CreateRefCollection metaclass.
			/// </summary>
			CreateRefCollection = 8,
			/// <summary>
			/// Name value associated to this performer is ChildReferences metaclass.
			/// </summary>
			ChildReferences = 9,
			/// <summary>
			/// Name value associated to this performer is ReferenceProperty metaclass.
			/// </summary>
			ReferenceProperty = 10,
			/// <summary>
			/// Name value associated to this performer is ReferenceCreate metaclass.
			/// </summary>
			ReferenceCreate = 11,
			/// <summary>
			/// Name value associated to this performer is ReferenceDelete metaclass.
			/// </summary>
			ReferenceDelete = 12,
			/// <summary>
			/// Name value associated to this performer is CopyCut metaclass.
			/// </summary>
			CopyCut = 13,
			/// <summary>
			/// Name value associated to this performer is Paste metaclass.
			/// </summary>
			Paste = 14,
			/// <summary>
			/// Name value associated to this performer is PasteElement metaclass.
			/// </summary>
			PasteElement = 15,
			/// <summary>
			/// Name value associated to this performer is PasteShortcut metaclass.
			/// </summary>
			PasteShortcut = 16,
			/// <summary>
			/// Name value associated to this performer is RefCollection metaclass.
			/// </summary>
			RefCollection = 17,
			/// <summary>
			/// Name value associated to this performer is Element metaclass.
			/// </summary>
			Element = 18
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum Property_Actions {
			/// <summary>
			/// HasProperty action
			/// </summary>
			HasProperty = 1,
			/// <summary>
			/// GetValue action
			/// </summary>
			GetValue = 2,
			/// <summary>
			/// Properties action
			/// </summary>
			Properties = 3,
			/// <summary>
			/// CanSetValue action
			/// </summary>
			CanSetValue = 4,
			/// <summary>
			/// SetValue action
			/// </summary>
			SetValue = 5,
			/// <summary>
			/// CanAddProperty action
			/// </summary>
			CanAddProperty = 6,
			/// <summary>
			/// IsReadOnly action
			/// </summary>
			IsReadOnly = 7,
			/// <summary>
			/// AddProperty action
			/// </summary>
			AddProperty = 8
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum Property_Input {
			/// <summary>
			/// element to which the property belongs <br>
			/// entity to which the property belongs <br>
			/// attribute to which the property belongs <br>
			/// object reference (an anonymous class) to the element to which the property belongs
			/// </summary>
			Owner = 1,
			/// <summary>
			/// name of a property to query or set <br>
			/// the name of the property to operate with
			/// </summary>
			Name = 2,
			/// <summary>
			/// value to be used
			/// </summary>
			Value = 3,
			/// <summary>
			/// metainfo description
			/// </summary>
			MetaInfo = 4
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum ChildNodes_Actions {
			/// <summary>
			/// Get action
			/// </summary>
			Get = 1
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum ChildNodes_Input {
			/// <summary>
			/// Child Node's Parent
			/// </summary>
			Parent = 1
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum ChildLinks_Actions {
			/// <summary>
			/// Get action
			/// </summary>
			Get = 1
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum ChildLinks_Input {
			/// <summary>
			/// Child Link's Parent
			/// </summary>
			Parent = 1
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum Create_Actions {
			/// <summary>
			/// CanCreate action
			/// </summary>
			CanCreate = 1,
			/// <summary>
			/// Create action
			/// </summary>
			Create = 2
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum Create_Input {
			/// <summary>
			/// created element's parent
			/// </summary>
			Parent = 1,
			/// <summary>
			/// created element's template
			/// </summary>
			Template = 2,
			/// <summary>
			/// created element's metainfo
			/// </summary>
			MetaInfo = 3,
			/// <summary>
			/// child element's metainfo
			/// </summary>
			ChildMetaInfo = 4
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum Delete_Actions {
			/// <summary>
			/// CanDelete action
			/// </summary>
			CanDelete = 1,
			/// <summary>
			/// Delete action
			/// </summary>
			Delete = 2
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum Delete_Input
		{
			/// <summary>
			/// deleted element
			/// </summary>
			Element = 1
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum Element_Actions {
			/// <summary>
			/// FindElement action
			/// </summary>
			FindElement = 1
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum Element_Input {
			/// <summary>
			/// unique identifier of the element to find
			/// </summary>
			ElementUin = 1
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum Link_Actions {
			/// <summary>
			/// Participants action
			/// </summary>
			Participants = 1,
			/// <summary>
			/// CanSetParticipant action
			/// </summary>
			CanSetParticipant = 2,
			/// <summary>
			/// SetParticipant action
			/// </summary>
			SetParticipant = 3,
			/// <summary>
			/// CanSetRole action
			/// </summary>
			CanSetRole = 4,
			/// <summary>
			/// SetRole action
			/// </summary>
			SetRole = 5
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum Link_Input {
			/// <summary>
			/// the link element under interest
			/// </summary>
			Link = 1,
			/// <summary>
			/// the link's client
			/// </summary>
			Participant = 2,
			/// <summary>
			/// the link's supplier
			/// </summary>
			NewParticipant = 3,
			/// <summary>
			/// the supplier's role in the relation
			/// </summary>
			Role = 4,
			/// <summary>
			/// the name of the client's role for the specified client
			/// </summary>
			NewRole = 5
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum ChildRefCollections_Actions {
			/// <summary>
			/// Get action
			/// </summary>
			Get = 1
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum ChildRefCollections_Input {
			/// <summary>
			/// Child Reference Collections' Parent
			/// </summary>
			Parent = 1
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum CreateRefCollection_Actions {
			/// <summary>
			/// CanCreate action
			/// </summary>
			CanCreate = 1,
			/// <summary>
			/// Create action
			/// </summary>
			Create = 2
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum CreateRefCollection_Input {
			/// <summary>
			/// created element's parent
			/// </summary>
			Parent = 1,
			/// <summary>
			/// desired reference shape type
			/// </summary>
			Shapetype = 2,
			/// <summary>
			/// created element's template
			/// </summary>
			Template = 3,
			/// <summary>
			/// created element's metainfo
			/// </summary>
			MetaInfo = 4,
			/// <summary>
			/// child element's metainfo
			/// </summary>
			ChildMetaInfo = 5
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum ChildReferences_Actions {
			/// <summary>
			/// Get action
			/// </summary>
			Get = 1
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum ChildReferences_Input {
			/// <summary>
			/// reference collection parent
			/// </summary>
			RefCollection = 1,
			/// <summary>
			/// child reference collection's parent element
			/// </summary>
			ParentReference = 2
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum ReferenceProperty_Actions {
			/// <summary>
			/// HasProperty action
			/// </summary>
			HasProperty = 1,
			/// <summary>
			/// GetValue action
			/// </summary>
			GetValue = 2,
			/// <summary>
			/// Properties action
			/// </summary>
			Properties = 3,
			/// <summary>
			/// CanSetValue action
			/// </summary>
			CanSetValue = 4,
			/// <summary>
			/// SetValue action
			/// </summary>
			SetValue = 5,
			/// <summary>
			/// CanAddProperty action
			/// </summary>
			CanAddProperty = 6,
			/// <summary>
			/// IsReadOnly action
			/// </summary>
			IsReadOnly = 7,
			/// <summary>
			/// AddProperty action
			/// </summary>
			AddProperty = 8
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum ReferenceProperty_Input {
			/// <summary>
			/// element to which the property belongs <br>
			/// entity to which the property belongs <br>
			/// attribute to which the property belongs <br>
			/// object reference (an anonymous class) to the element to which the property belongs
			/// </summary>
			Owner = 1,
			/// <summary>
			/// name of a property to query or set <br>
			/// the name of the property to operate with
			/// </summary>
			Name = 2,
			/// <summary>
			/// value to be used
			/// </summary>
			Value = 3
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum ReferenceCreate_Actions {
			/// <summary>
			/// Create action
			/// </summary>
			Create = 1,
			/// <summary>
			/// CanCreate action
			/// </summary>
			CanCreate = 2
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum ReferenceCreate_Input {
			/// <summary>
			/// reference to create
			/// </summary>
			Reference = 1,
			/// <summary>
			/// parent refrerence collection
			/// </summary>
			RefCollection = 2,
			/// <summary>
			/// created reference's template
			/// </summary>
			Template = 3,
			/// <summary>
			/// shape from which the reference being created originates.
			/// </summary>
			Origin = 4
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum ReferenceDelete_Actions {
			/// <summary>
			/// CanDelete action
			/// </summary>
			CanDelete = 1,
			/// <summary>
			/// Delete action
			/// </summary>
			Delete = 2
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum ReferenceDelete_Input {
			/// <summary>
			/// reference that is being deleted
			/// </summary>
			Reference = 1,
			/// <summary>
			/// parent reference collection
			/// </summary>
			RefCollection = 2
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum CopyCut_Actions {
			/// <summary>
			/// CanCopyCut action
			/// </summary>
			CanCopyCut = 1,
			/// <summary>
			/// PrepareBuffer action
			/// </summary>
			PrepareBuffer = 2
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum CopyCut_Input {
			/// <summary>
			/// original buffer object
			/// </summary>
			Buffer = 1,
			/// <summary>
			/// becomes; buffer's subject
			/// </summary>
			Subject = 2,
			/// <summary>
			/// buffer's subjectmetainfo
			/// </summary>
			SubjectMetaInfo = 3
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum Paste_Actions {
			/// <summary>
			/// CanPaste action
			/// </summary>
			CanPaste = 1,
			/// <summary>
			/// Paste action
			/// </summary>
			Paste = 2
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum Paste_Input {
			/// <summary>
			/// buffer object
			/// </summary>
			Buffer = 1,
			/// <summary>
			/// parent element
			/// </summary>
			Parent = 2,
			/// <summary>
			/// desired parent metainfo
			/// </summary>
			ParentMetaInfo = 3,
			/// <summary>
			/// subject element
			/// </summary>
			Subject = 4,
			/// <summary>
			/// desired subject metainfo
			/// </summary>
			SubjectMetaInfo = 5,
			/// <summary>
			/// template element
			/// </summary>
			Template = 6
		}

		/// <summary>
		/// This interface defines the predefined categories. Only one category should
		/// be used for a specific performer
		/// </summary>
		public enum RefCollection_Actions {
			/// <summary>
			/// AfterLoad action
			/// </summary>
			AfterLoad = 1
		}

		/// <summary>
		/// code -> entity
		/// </summary>
		public enum RefCollection_Input {
			/// <summary>
			/// to be loaded
			/// </summary>
			RefCollection = 0
		}

	}
}
