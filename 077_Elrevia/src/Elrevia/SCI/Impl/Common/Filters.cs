/*
 * Holds shared type-test predicates over plain objects, each true when its argument is an instance
 * of one SCI type; NOTMEMBER is the negation of MEMBER. Because an is test yields false for null,
 * every filter except NOTMEMBER rejects null, and NOTMEMBER accepts it.
 */
namespace Elrevia.SCI.Impl.Common
{
	public class Filters
	{
            public static readonly AlgUtil.To<object, bool> METHOD = delegate(object o) { return o is SciMethod; };
            public static readonly AlgUtil.To<object, bool> MEMBER = delegate(object o) { return o is SciMember; };
            public static readonly AlgUtil.To<object, bool> NOTMEMBER = delegate(object o) { return !(o is SciMember); };
            public static readonly AlgUtil.To<object, bool> FIELD = delegate(object o) { return o is SciField; };
            public static readonly AlgUtil.To<object, bool> CLASS = delegate(object o) { return o is SciClass; };
            public static readonly AlgUtil.To<object, bool> ELEMENT = delegate(object o) { return o is SciElement; };
            public static readonly AlgUtil.To<object, bool> TYPEDEF = delegate(object o) { return o is SciTypeDef; };
            public static readonly AlgUtil.To<object, bool> NAMESPACE = delegate(object o) { return o is SciNamespace; };
	}
}
