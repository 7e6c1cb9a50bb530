/*
 * Pairs six Windows message wrapper classes, each a TWMNoParams subclass, with a nested MetaClass
 * that acts as its class reference. Each metaclass constructor records the wrapper's type handle
 * and a parent class reference. Each static constructor stores a new metaclass instance in a
 * static field and then forces the wrapper type's own static constructor to run. Callers create
 * wrapper objects through the metaclass's virtual Create overloads, either empty or built from a
 * TMessage, and get them back typed as object. All six classes follow the same pattern and differ
 * only in type and field name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
namespace Elrevia.Vcl{
[TUnitName("Elrevia.Vcl.Messages")]public class TWMNCHitMessage : TWMNoParams
{
[ComVisible(false)][CLSCompliant(false)]
public class MetaClass : TWMNoParams.dd
{
/// <summary>
/// Links this metaclass to the TWMNCHitMessage type and sets its parent to TWMNoParams.dd.agn,
/// matching the TWMNoParams base of the wrapper.
/// </summary>
public MetaClass()
{
FInstanceTypeHandle = typeof(TWMNCHitMessage).TypeHandle;
FClassParent = TWMNoParams.dd.agn;
}
/// <summary>
/// Runs once, on first use of MetaClass: stores a fresh metaclass in aiw, then ensures
/// TWMNCHitMessage's static constructor has also run.
/// </summary>
static MetaClass()
{
aiw = new TWMNCHitMessage.MetaClass();
RuntimeHelpers.RunClassConstructor(typeof(TWMNCHitMessage).TypeHandle);
}
/// <summary>
/// Returns the new instance typed as object, so callers must cast it to TWMNCHitMessage.
/// </summary>
public virtual object Create()
  {
object o = new TWMNCHitMessage();
return o;
  }
/// <summary>
/// Builds the wrapper from an existing TMessage by passing it to the TWMNCHitMessage constructor.
/// </summary>
public virtual object Create(TMessage Message)
  {
object o = new TWMNCHitMessage(Message);
return o;
  }
}
}
[TUnitName("Elrevia.Vcl.Messages")]public class TWMNCPaint : TWMNoParams
{
[CLSCompliant(false)][ComVisible(false)]
public class MetaClass : TWMNoParams.dd
{
public MetaClass()
{
FInstanceTypeHandle = typeof(TWMNCPaint).TypeHandle;
FClassParent = TWMNoParams.dd.agn;
}
static MetaClass()
{
// Same order as above: aix gets the metaclass before TWMNCPaint's static constructor is run.
aix = new TWMNCPaint.MetaClass();
RuntimeHelpers.RunClassConstructor(typeof(TWMNCPaint).TypeHandle);
}
public virtual object Create()
  {
object o = new TWMNCPaint();
return o;
  }
public virtual object Create(TMessage Message)
  {
object o = new TWMNCPaint(Message);
return o;
  }
}
}
[TUnitName("Elrevia.Vcl.Messages")]public class TWMNextDlgCtl : TWMNoParams
{
[CLSCompliant(false)][ComVisible(false)]
public class MetaClass : TWMNoParams.dd
{
public MetaClass()
{
FInstanceTypeHandle = typeof(TWMNextDlgCtl).TypeHandle;
FClassParent = TWMNoParams.dd.agn;
}
static MetaClass()
{
// Here aiy receives the TWMNextDlgCtl metaclass.
aiy = new TWMNextDlgCtl.MetaClass();
RuntimeHelpers.RunClassConstructor(typeof(TWMNextDlgCtl).TypeHandle);
}
public virtual object Create()
  {
object o = new TWMNextDlgCtl();
return o;
  }
public virtual object Create(TMessage Message)
  {
object o = new TWMNextDlgCtl(Message);
return o;
  }
}
}
[TUnitName("Elrevia.Vcl.Messages")]public class TWMNotify : TWMNoParams
{
[CLSCompliant(false)][ComVisible(false)]
public class MetaClass : TWMNoParams.dd
{
public MetaClass()
{
FInstanceTypeHandle = typeof(TWMNotify).TypeHandle;
FClassParent = TWMNoParams.dd.agn;
}
static MetaClass()
{
// Here aiz receives the TWMNotify metaclass.
aiz = new TWMNotify.MetaClass();
RuntimeHelpers.RunClassConstructor(typeof(TWMNotify).TypeHandle);
}
public virtual object Create()
  {
object o = new TWMNotify();
return o;
  }
public virtual object Create(TMessage Message)
  {
object o = new TWMNotify(Message);
return o;
  }
}
}
[TUnitName("Elrevia.Vcl.Messages")]public class TWMNotifyFormat : TWMNoParams
{
[CLSCompliant(false)][ComVisible(false)]
public class MetaClass : TWMNoParams.dd
{
public MetaClass()
{
FInstanceTypeHandle = typeof(TWMNotifyFormat).TypeHandle;
FClassParent = TWMNoParams.dd.agn;
}
static MetaClass()
{
// Here aja receives the TWMNotifyFormat metaclass.
aja = new TWMNotifyFormat.MetaClass();
RuntimeHelpers.RunClassConstructor(typeof(TWMNotifyFormat).TypeHandle);
}
public virtual object Create()
  {
object o = new TWMNotifyFormat();
return o;
  }
public virtual object Create(TMessage Message)
  {
object o = new TWMNotifyFormat(Message);
return o;
  }
}
}
[TUnitName("Elrevia.Vcl.Messages")]public class TWMPaint : TWMNoParams
{
[CLSCompliant(false)][ComVisible(false)]
public class MetaClass : TWMNoParams.dd
{
public MetaClass()
{
FInstanceTypeHandle = typeof(TWMPaint).TypeHandle;
FClassParent = TWMNoParams.dd.agn;
}
static MetaClass()
{
// Here ajb receives the TWMPaint metaclass.
ajb = new TWMPaint.MetaClass();
RuntimeHelpers.RunClassConstructor(typeof(TWMPaint).TypeHandle);
}
public virtual object Create()
  {
object o = new TWMPaint();
return o;
  }
public virtual object Create(TMessage Message)
  {
object o = new TWMPaint(Message);
return o;
  }
}
}
}
