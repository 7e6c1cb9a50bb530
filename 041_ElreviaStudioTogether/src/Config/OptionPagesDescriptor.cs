/*
 * Lazily creates one shared instance on first read of Instance, without locking, and reports a
 * fixed count of option pages.
 */
namespace Elrevia.Studio.Together.Config
{
	public class OptionPagesDescriptor
	{
		#region Constructors
		// Singleton only - hidden constructor
		OptionPagesDescriptor()
		{
		}
		#endregion

		//create on demand instance of OptionPagesDescriptor
		static OptionPagesDescriptor _instance;
		public static OptionPagesDescriptor Instance
		{
			get
			{
				if( _instance == null )
				{
				  _instance = new OptionPagesDescriptor();
				}

				return _instance;
			}
		}
		#region OptionPageIntents
		/// <summary>
		/// The count is fixed at one and does not depend on any state.
		/// </summary>
		public int PagesCount
		{
			get
			{
				return 1;
			}
		}
		#endregion
	}
}
