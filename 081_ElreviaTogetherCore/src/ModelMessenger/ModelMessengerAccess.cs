/*
 * Holds one process-wide IModelMessenger; the first non-null assignment sticks and later sets are
 * ignored.
 */
namespace Elrevia.Together.Core.ModelMessenger
{
	public class ModelMessengerAccess
	{
		static private IModelMessenger _instance = null;

		static public IModelMessenger Instance 
		{
			get 
			{
				return _instance;
			}
			set 
			{
				if(_instance == null)
				{
					_instance = value;
				}
			}
		}
	}
}
