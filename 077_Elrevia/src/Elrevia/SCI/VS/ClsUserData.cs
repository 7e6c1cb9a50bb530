/*
 * Hashtable that also serves as SciUserData; its indexer reads and writes this table.
 */
namespace Elrevia.SCI.VS
{
	public class ClsUserData : System.Collections.Hashtable, SciUserData
	{
		public ClsUserData()
		{
		}

		object SciUserData.this[object key]
		{
			get
			{
				return (object)this[key];
			}

			set
			{
				this[key] = value;
			}
		}

	}
}
