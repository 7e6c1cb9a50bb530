namespace Microsoft.VSDesigner.Data.Design
{
	using System;

	/// <summary>
	/// What a data collection editor offers: with EditFormEnabled its form lets the items be
	/// edited, by Default it only lists them.
	/// </summary>
	[Flags]
	public enum OptionFlags
	{
		Default = 0,
		EditFormEnabled = 1
	}
}
