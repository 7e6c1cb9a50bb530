/*
 * Lists the forms a source type can take, including arrays, pointers, nullables, and inline enums,
 * records or delegates.
 */
namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Summary description for SourceTypeKind.
	/// </summary>
	public enum SourceTypeKind
	{
		Ordinary,
		Array,
		Pointer,
		Void,
		TypeOfNull,
		Compound,
        ParametrizedType,
        Nulable,
        NotSpecified,
        RangeReference,
        InlineEnum,
        InlineRecord,
        InlineDelegate
	}
}
