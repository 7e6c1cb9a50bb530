/*
 * Process-wide holder of the SciModel, which only subclasses can set.
 */
namespace Elrevia.SCI
{
	public class SciModelAccess
	{
		private static SciModel m_Model;

		public static SciModel Model
		{
			get { return m_Model; }
		}

		protected static void SetModel (SciModel _model)
		{
			m_Model = _model;
			// Setting null clears the model without raising ModelSet.
			if (m_Model != null)
				if (ModelSet != null)
					ModelSet (_model);
		}

		public static event ModelDelegate ModelSet;
	}
}
