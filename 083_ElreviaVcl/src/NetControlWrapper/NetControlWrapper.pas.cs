namespace Elrevia.Vcl.NetControlWrapper
{
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using System;

	/// <summary>
	/// Elrevia.Vcl.NetControlWrapper.TNetEventHandler
	/// </summary>
	public delegate void TNetEventHandler(object Sender, EventArgs AArgs);
}
