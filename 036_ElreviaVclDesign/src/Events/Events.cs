/*
 * A multicast notification list. TEvent keeps THandler wrappers, each holding one TNotifyEvent, in
 * a TList that it creates in its constructor and frees in Dispose. Add checks IndexOf and appends
 * a new wrapper only when nothing matches. Remove frees the matching wrapper and deletes its slot.
 * Send calls each stored handler with the sender. Both classes forward their object helpers to
 * TObjectHelper and force Unit's static constructor to run before first use.
 */
namespace Elrevia.Vcl.Design.Events
{
  using Elrevia.Delphi;
  using Elrevia.Vcl.Classes;
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using System.Reflection;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  
  public partial class THandler
  {
    /// <summary>
    /// The delegate this wrapper carries. TEvent reads it in IndexOf to find matches and in Send to
    /// call it.
    /// </summary>
    public TNotifyEvent Handler;
    
    static THandler()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(TMetaClass Self)
    {
      return TObjectHelper.ClassName(((ClassReference)(Self)));
    }
    
    public static bool ClassNameIs(TMetaClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
    }
    
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public static ClassReference ClassParent(TMetaClass Self)
    {
      return TObjectHelper.ClassParent(((ClassReference)(Self)));
    }
    
    public static Type ClassInfo(TMetaClass Self)
    {
      return TObjectHelper.ClassInfo(((ClassReference)(Self)));
    }
    
    public static bool InheritsFrom(TMetaClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
    }
    
    public static MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
    }
    
    public static string MethodName(TMetaClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
    }
    
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }
  
  public partial class TEvent : IDisposable
  {
    /// <summary>
    /// Holds THandler objects only. IndexOf and Send cast each entry with as, so any other object
    /// stored here would turn into null at the point of access.
    /// </summary>
    protected internal TList List;
    
    protected internal bool Disposed_;
    
    public TEvent() : 
        base()
    {
      List = new TList();
    }
    
    /// <summary>
    /// Disposed_ guards this, so a second call does not free the list again.
    /// </summary>
    public virtual void Dispose()
    {
      if (!Disposed_) {
        List.Free();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Duplicates are rejected: adding the same delegate twice stores it once and leaves its
    /// position unchanged.
    /// </summary>
    public void Add(TNotifyEvent AHandler)
    {
      if ((IndexOf(AHandler) < 0)) {
        THandler H_ = new THandler();
        H_.Handler = AHandler;
        List.Add(((object)H_));
      }
    }
    
    /// <summary>
    /// Searches linearly from index 0 upward using object.Equals, which for delegates holds when
    /// both target and method match. For three handlers with the match at index 1 it returns 1. On
    /// an empty list it returns -1 at once.
    /// </summary>
    public int IndexOf(TNotifyEvent AHandler)
    {
      {
        int V_ = 0;
        int V_1;
        int V_2 = (List.Count - 1);
        V_1 = V_;
        if ((V_2 >= V_1)) {
          // V_2 becomes Count, so the do-while stops right after the last index.
          V_2++;
          do {
            TNotifyEvent TmpMethod = (List[V_1] as THandler).Handler;
            if (object.Equals(((object)(TmpMethod)), ((object)(AHandler)))) {
              return V_1;
            }
            V_1++;
          } while (V_1 != V_2);
        }
      }
      return (-1);
    }
    
    public void Remove(TNotifyEvent AHandler)
    {
      {
        // A negative index means the handler was not found, and nothing happens.
        int RetVal = IndexOf(AHandler);
        if ((RetVal > (-1))) {
          (List[RetVal] as THandler).Free();
          // The wrapper is freed before its slot is deleted. Delete then shifts the later entries
          // down by one.
          List.Delete(RetVal);
        }
      }
    }
    
    /// <summary>
    /// Walks from the last index down to 0, so handlers run in reverse order of addition. A handler
    /// that removes itself during the call does not make the walk skip the next one.
    /// </summary>
    public void Send(object Sender)
    {
      int I_ = (List.Count - 1);
      if ((I_ >= 0)) {
        do {
          (List[I_] as THandler).Handler(Sender);
          I_--;
        } while (I_ != (-1));
      }
    }
    
    /// <summary>
    /// These forward to TObjectHelper. The static ones cast the given metaclass to ClassReference
    /// first.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public ClassReference ClassType()
    {
      return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(TMetaClass Self)
    {
      return TObjectHelper.ClassName(((ClassReference)(Self)));
    }
    
    public static bool ClassNameIs(TMetaClass Self, [In] string Name)
    {
      return TObjectHelper.ClassNameIs(((ClassReference)(Self)), Name);
    }
    
    [return: TAliasType(typeof(Elrevia.Delphi.TClass))]
    public static ClassReference ClassParent(TMetaClass Self)
    {
      return TObjectHelper.ClassParent(((ClassReference)(Self)));
    }
    
    public static Type ClassInfo(TMetaClass Self)
    {
      return TObjectHelper.ClassInfo(((ClassReference)(Self)));
    }
    
    public static bool InheritsFrom(TMetaClass Self, ClassReference AClass)
    {
      return TObjectHelper.InheritsFrom(((ClassReference)(Self)), AClass);
    }
    
    public static MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
    {
      return TObjectHelper.MethodAddress(((ClassReference)(Self)), AName);
    }
    
    public static string MethodName(TMetaClass Self, MemberInfo ACode)
    {
      return TObjectHelper.MethodName(((ClassReference)(Self)), ACode);
    }
    
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    static TEvent()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
}
