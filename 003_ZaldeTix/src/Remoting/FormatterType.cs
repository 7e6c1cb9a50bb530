/*
 * Remoting message formatter options, with Soap fixed at 0 and Binary at 1.
 */
namespace ZaldeTix.Remoting {
public enum FormatterType {
    Soap = 0,
    Binary = 1,
}
}   // namespace ZaldeTix.Remoting
