/*
 * Remoting channel options, with Http and Tcp fixed at 0 and 1.
 */
namespace ZaldeTix.Remoting {
public enum ChannelType {
    Http = 0,
    Tcp = 1,
}
}   // namespace ZaldeTix.Remoting
