/*
 * An expression whose constant Value is exposed as an untyped object.
 */
using System;

namespace Elrevia.SCI
{
	public interface SciConstantExpression : SciExpression, SciObject
	{
		Object Value { get; }
	}
}
