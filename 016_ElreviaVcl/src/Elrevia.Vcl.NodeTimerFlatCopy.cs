/*
 * Declares a timer subclass that holds a tree node, a class factory that builds it for an owner
 * component, and an empty node cache struct. Both types' static constructors run the ComCtrls
 * unit's class constructor first, so that unit is initialized before either is used.
 */
using System;

using Elrevia.Delphi;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using System.ComponentModel.Design;
using System.ComponentModel;
namespace Elrevia.Vcl
{
  internal class NodeTimer : TTimer
  {
    /// <summary>
    /// Hidden from the property browser; reads and writes pass straight through to FNode without
    /// checks.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TTreeNode Node
    {
      get
      {
        TTreeNode node = FNode;
        return node;
      }
      set
      {
        FNode = value;
      }
    }
    static NodeTimer()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
    }
    public NodeTimer(System.ComponentModel.Component AOwner) : base(AOwner)
    {
    }
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class NodeTimerFactory : TTimer.TimerClassFactory
    {
      public NodeTimerFactory() : base()
      {
        // Registers NodeTimer as the produced type and TimerClass as its parent class.
        FInstanceTypeHandle = typeof (NodeTimer).TypeHandle;
        FClassParent = TimerClass;
      }
      static NodeTimerFactory()
      {
        // Builds this factory's own instance, then makes sure NodeTimer's static setup has run.
        bdg = new NodeTimerFactory();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NodeTimer).TypeHandle);
      }
      public override object CreateInstance(System.ComponentModel.Component AOwner)
      {
        // Each call creates a separate timer owned by AOwner.
        object instance = new NodeTimer(AOwner);
        return instance;
      }
    }
  }
  [TUnitName("Elrevia.Vcl.ComCtrls")]
  [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
  public struct TNodeCache
  {
    static TNodeCache()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
    }
  }
}
