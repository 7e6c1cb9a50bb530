using System.Collections;
using System.Xml.Serialization;


namespace Elrevia.Together.DesignModel.DSModel {
	/// <summary> A interface that represents a single participant. </summary>
	public interface IDSParticipant {

		/// <summary> The fully qualified name of the participant </summary>
		string FQName {
			get;
			set;
		}

		/// <summary> The id of the participant </summary>
		int Id {
			// The id is read-only here and changes only through setId, so id changes pass through
			// one point.
			get;
		}
		
		/// <summary> Sets the new Id of the participant </summary>
		/// <param name="nNewId"> The new id, has to be not null and greater than 0 </param>
		void setId(int nNewId);

		/// <summary> Checks if the participant is resolved </summary>
		bool IsResolved {
			// An unresolved participant is one whose name has no matching element yet.
			get;
		}

		/// <summary> The participant's role </summary>
		string Role {
			get;
			set;
		}
        
        /// <summary> Sets participant's uid. </summary>
        void setUid(string uid);

        /// <summary> Gets participant's uid. </summary>
        string getUid();

    }// end of IDSParticipant

	/// <summary> A interface that represents collection of participants </summary>
	public interface IDSParticipants {

		/// <summary> Gets the count of the participants </summary>
		/// <returns> Returns the number of the participants within the collection </returns>
		int getCount();

		/// <summary> Gets the list of all roles as a ArrayList instance </summary>
		/// <returns> The roles as list </returns>
		ArrayList getRoles();

		/// <summary> Gets the list of all participants as a ArrayList instance </summary>
		/// <returns> The participants as list </returns>
		ArrayList getParticipants();
	
		/// <summary> Gets the list of all participants into a given role </summary>
		/// <param name="sRole"> The role </param>
		/// <returns> The participants for the given role as ArrayList </returns>
		ArrayList getParticipants(string sRole);

		/// <summary> Checks if the given element is a participant </summary>
		/// <param name="sFQName"> The fully qualified name of the participant </param>
		/// <returns> True if the participant is present within the collection, false otherwise </returns>
		bool hasParticipant(string sFQName);

		/// <summary> Adds a Participant </summary>
		/// <param name="sRole"> The role </param>
		/// <param name="sFQName"> The full qualified name of the participant to be added </param>
		/// <returns> The added participant, null if the participant present and has not null role </returns>
		IDSParticipant Add(string sRole, string sFQName);

        /// <summary> Adds a Participant. Fills participants uid with given uid. </summary>
        /// <param name="role"> participants role </param>
        /// <param name="uid"> uid of participant invoking model element </param>
        /// <returns> The added participant, null if participant with the same full qulaified name is already present </returns>
        IDSParticipant AddByUID(string role, string uid);

        /// <summary> Removes a participant </summary>
		/// <param name="sRole"> The role </param>
		/// <param name="sFQName"> The full qualified name of the participant to be removed </param>
		/// <returns> True if the specified participant for the specified role is present and was removed, false otherwise </returns>
		bool Remove(string sRole, string sFQName);
	
		/// <summary> Removes a participant </summary>
		/// <param name="sFQName"> The full qualified name of the participant to be removed </param>
		/// <returns> True if the specified participant for the specified role is present and was removed, false otherwise </returns>
		bool Remove(string sFQName);

		/// <summary> Removes all participants into the collection </summary>
		void RemoveAll();

		/// <summary> Sets a new id of a participant </summary>
		/// <param name="sFQName"> The full qualified name of the participant </param>
		/// <param name="nNewId"> The new element </param>
		void SetId(string sFQName, int nNewId);
	
	}//end of IDSParticipants

}
