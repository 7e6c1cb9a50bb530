namespace Elrevia.Vcl.Controls
{
	public partial struct THintInfo
	{
		/// <summary>The control the hint is for (a control answers CM_HINTSHOW only for itself).</summary>
		public TControl HintControl;
	}
}
