namespace Elrevia.SCI
{
	/// <summary>
	/// This delagate is invoked when the model is built and SetModel is called
	/// </summary>
	public delegate void ModelDelegate (SciModel model);
}
