/*
 * Describes an event's method signature: its kind, each parameter's name, type and flags by index
 * up to GetParamCount, and its result type.
 */
using System;
using Elrevia.Vcl.TypInfo;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IEventInfo
	{
		Elrevia.Vcl.TypInfo.TMethodKind GetMethodKind();
		int GetParamCount();
		string GetParamName(int Index);
		string GetParamType(int Index);
		Elrevia.Vcl.TypInfo.TParamFlags GetParamFlags(int Index);
		string GetResultType();
	}
}
