using System.Collections;

namespace Elrevia.Together.Model3.Utils
{
	/// <summary>
	/// A hashset contains set of unique objects, where each object is unique.
	/// This class is using a hash table.
	/// </summary>
	internal class HashSetEx
	{
		public HashSetEx() { }

		private Hashtable m_htItems = new Hashtable();

		public int Count
		{
			get
			{
				return m_htItems.Count;
			}
		}

		public IEnumerator Items
		{
			get
			{
				return m_htItems.Keys.GetEnumerator();
			}
		}

		public bool Contains( object objItem )
		{
			return m_htItems.ContainsKey( objItem );
		}

		public void Include( object objItem )
		{
			// Including the same item again has no effect, since the key is overwritten with the
			// same value.
			m_htItems[ objItem ] = objItem;
		}

		public void Exclude( object objItem )
		{
			m_htItems.Remove( objItem );
		}
	}
}
