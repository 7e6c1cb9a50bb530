using Elrevia.Together.InternalAPI.ModelView;

namespace Elrevia.Together.ModelView
{
	/// <summary>
	/// Handler of the model view service's SelectionChanged event (in no file; written from
	/// ModelViewService, which raises it with itself).
	/// </summary>
	public delegate void ModelViewEventHandler(IModelViewService sender);
}
