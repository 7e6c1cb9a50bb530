/*
 * Holds one static SciModel for the whole process. Model reads it and returns null until a
 * subclass calls SetModel, which replaces the stored model.
 */
namespace Elrevia.SCI
{
	public class SciModelAccess
	{
		static SciModel model;
		
		public static SciModel Model
		{
			get
			{
				return model;
			}
		}
		
		protected static void SetModel( SciModel _model )
		{
			model = _model;
		}
	}
}
