/*
 * Names stub return behaviours and two states for unimplemented members.
 */
namespace Elrevia.SCI.VS.LIB
{
  public enum ImplAction { ReturnEmptyStubEnumerable, DoNothing, ReturnNull, ReturnFalse }

  public enum ImplState { NotImplemented, NotSupported }
}
