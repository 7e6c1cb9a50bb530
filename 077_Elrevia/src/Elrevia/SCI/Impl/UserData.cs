/*
 * A Hashtable that also satisfies the SciUserData interface and adds no behavior.
 */
using System.Collections;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl
{
	public class UserData : Hashtable, SciUserData
	{
		public UserData() : base()
		{}
	}
}
