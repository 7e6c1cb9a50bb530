/*
 * Keeps one ModelImage per process id: Start captures it, Release forwards elements to it, and
 * Finish restores and drops it.
 */
namespace Elrevia.Together.Model3.Elements
{
	using System.Collections;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	internal class ModelResourceOptimizer : IModelResourceOptimizer
	{
		private Hashtable Classes = new Hashtable ();

		public void Start (string processId)
		{
			ModelImage worker = new ModelImage();
			worker.Capture();
			// Hashtable.Add throws if the same process id is started twice without Finish.
			Classes.Add (processId, worker);
		}

		public void Finish (string processId)
		{
			ModelImage worker = Classes[processId] as ModelImage;
			if (null != worker)
			{
				worker.Restore();
				Classes.Remove (processId);
			}
		}

		public void Release (string processId, Element element)
		{
			ModelImage worker = Classes[processId] as ModelImage;
			if (null != worker)
			{
				worker.Release(element);
			}
		}
	}
}
