using System;
using System.Collections;
using Elrevia.Together.InternalAPI.Util;


namespace Elrevia.Together.DesignModel.DSModel.Impl.caches
{
	using DSModel = Elrevia.Together.DesignModel.DSModel;
	
	/// <summary> This class contains all origin-references
	/// 
	/// a origin element can have links,shortcuts + substitutes defined in sub elements.
	/// So the cache must manage all these cases without loading the file(s).
	/// </summary>
	/// <since>
	/// It is time to rewrite the whole model container and all internal iterface
	/// boundaries. The interface is not good and the implementation too.
	/// Code has become spaghetti.
	/// 
	/// </since>
	public class ReferenceCache
	{
		private Hashtable refs;

		public ReferenceCache()
		{
			refs = new System.Collections.Hashtable();
		}
		

		/// <summary> return the references registered for a  uid
		/// 
		/// </summary>
		/// <param name="originUid">
		/// </param>
		/// <returns>an array of reference uids for this origin uid or an empty array otherwise
		/// 
		/// </returns>
		public virtual System.Collections.IEnumerable getByOrigin(System.String originUid)
		{
			// Stored values are either a single uid string or an ArrayList of uids; both shapes
			// are handled here and in every other method.
			System.Collections.ArrayList list = EMPTY_LIST;
			System.Object obj = refs[originUid];
			if (obj != null)
			{
				if (obj is System.Collections.ArrayList)
				{
					//we have a list
					list = new System.Collections.ArrayList((System.Collections.ArrayList) obj);
				}
				else
				{
					//single entry
					list = new System.Collections.ArrayList();
					list.Add(obj);
				}
			}
			// With no entry the shared EMPTY_LIST is returned; callers that add to it would change
			// what every later empty lookup returns.
			return list;
		}
		
		
		/// <summary> add a references to this origin.
		/// 
		/// </summary>
		/// <param name="originUid">
		/// </param>
		/// <param name="referenceUid">
		/// </param>
		public virtual void  add(System.String originUid, System.String referenceUid)
		{
			// One reference is kept as a plain string and only turned into a list on the second,
			// which saves a list per origin.
			System.Object obj = refs[originUid];
			if (obj == null)
			{
				//just add as a single
				refs[originUid] = referenceUid;
				return ;
			}

			if (obj is System.Collections.ArrayList)
			{	//already multiple
				System.Collections.ArrayList list = (System.Collections.ArrayList) obj;
				
				if (!list.Contains(referenceUid))
				{
					list.Add(referenceUid);
				}
			}
			else
			{	//single entry, change to multiple
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				System.String currentUid = (System.String) obj;
				list.Add(currentUid);
				
				// Reference comparison of strings; equal but distinct strings would both be added.
				if (currentUid != referenceUid)
				{
					list.Add(referenceUid);
				}
				
				refs[originUid] = list;
			}
			return ;
		}
		
		
		/// <summary> Remove a reference
		/// 
		/// </summary>
		/// <param name="originUid">
		/// </param>
		/// <param name="referenceUin">
		/// </param>
		public virtual void  remove(System.String originUid, System.String referenceUid)
		{
			if (originUid != null)
			{
				System.Object obj = refs[originUid];
				if (obj != null)
				{
					if (obj is System.Collections.ArrayList)
					{
						System.Collections.ArrayList list = (System.Collections.ArrayList) obj;
						list.Remove(referenceUid);
						if (list.Count == 0)
						{
							//don't leave empty entries
							refs.Remove(originUid);
						}
					}
					else
					{
						//it must be the last one to removed
						refs.Remove(originUid);
					}
				}
			}
			return ;
		}
		
		/// <summary>Get all registered reference uins
		/// 
		/// </summary>
		/// <returns> ICollection the collection with all reference uins.
		/// 
		/// </returns>
		public virtual System.Collections.ICollection allReferences()
		{
			// A set, so a reference uid registered under several origins appears once.
			Hashset result = new Hashset();
			System.Collections.Hashtable t = refs;
			System.Collections.IEnumerator it = t.Values.GetEnumerator();
			while (it.MoveNext())
			{
				System.Object obj = it.Current;
				if (obj is System.Collections.ArrayList)
				{
					foreach (System.String s in (System.Collections.ArrayList) obj)
					{
						result.Add(s);
					}
				}
				else
				{
                    result.Add(obj);
				}
			}
			
			return result;
		}

        //constant empty list for result if nothing found
        private static System.Collections.ArrayList EMPTY_LIST
			= new System.Collections.ArrayList(0);
        
		/// <summary>remove all cached references from this cache
		/// 
		/// </summary>
		/// <since>  1.0
		/// </since>
		public virtual void  clear()
		{
			refs.Clear();
		}
				
	}
}
