/*
 * Finds diagrams that were moved, by pairing a recorded deletion and a recorded addition that
 * share a uid. init creates both tables and clear discards them; while they are discarded,
 * recording is ignored. Uids are not checked for collisions.
 */
using System.Collections;
using System.Collections.Generic;

namespace Elrevia.Together.DesignModel.DSModel.Impl {
	internal class DiagramMoveTracker	{

		// record p, path old
		// record q, path new
		// record p only: deleted
		// record q only: added
		// record p+q: moved
		
		// we DO NOT check for actual uid collisions!

		internal struct MoveRecord {
			public string oldFilePath;
			public string newFilePath;
			public string uid;
			internal MoveRecord(string oldpath, string newpath, string uid) {
				this.oldFilePath = oldpath;
				this.newFilePath = newpath;
				this.uid = uid;
			}
		}

		/// <summary>
		/// uid -&gt; file path the diagram was deleted from; addeddiagrams maps uid -&gt; new file
		/// path.
		/// </summary>
		Hashtable deleteddiagrams;
		Hashtable addeddiagrams;
		
		public DiagramMoveTracker() {
		}

		public void init() {
			deleteddiagrams = new Hashtable();
			addeddiagrams = new Hashtable();
		}
	
		public void clear() {
			deleteddiagrams = null;
			addeddiagrams = null;
		}

		/// <summary>
		/// Does nothing before init or after clear; a second record for the same uid overwrites the
		/// first path.
		/// </summary>
		public void recordDeletedDiagram(string uid, string fileName) {
			if (deleteddiagrams != null) {
				deleteddiagrams[uid] = fileName;
			}
		}

		public void recordAddedDiagram(string uid, string fileName) {
			if (addeddiagrams != null) {
				addeddiagrams[uid] = fileName;
			}
		}

		/// <summary>
		/// Returns null when the tables are not initialised. For example, if uid "a" was deleted at
		/// X and added at Y, the result holds (X, Y, "a"), while a uid that was only deleted or
		/// only added yields no record.
		/// </summary>
		public ICollection<MoveRecord> movedDiagrams() {
			if (deleteddiagrams == null || addeddiagrams == null) {
				return null;
			}
			ICollection pUinSet = deleteddiagrams.Keys;
			
			ICollection<MoveRecord> ret = new List<MoveRecord>();
			string newFilePath;
			string oldFilePath;
			// Only deleted uids are walked, so additions without a matching deletion are never
			// considered.
			foreach (string uid in pUinSet) {
				newFilePath = addeddiagrams[uid] as string;
				oldFilePath = null;
				if (newFilePath != null) {
					oldFilePath = deleteddiagrams[uid] as string;
				}
				if (newFilePath != null && oldFilePath != null) {
					MoveRecord diagramMoveRecord = new MoveRecord(oldFilePath, newFilePath, uid);
					ret.Add(diagramMoveRecord);
				}
			}
			return ret;
		}
	}
}
