/*
 * Wraps a window handle and calls the registered finalize callbacks with it.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;


namespace Elrevia.Vcl.Controls
{
   public class THwndWrapper
   {
       internal TList FNotifyList;

       public TFNWndProc FObjInstance;
       
       public uint Handle;

       /// <summary>
       /// Invokes each callback in registration order with Handle, then frees and nulls the list,
       /// so a second call does nothing until a callback is registered again.
       /// </summary>
       protected void CallNotifies()
       {
           if (null != FNotifyList)
           {
               int last = FNotifyList.Count - 1;
               for (int i = 0; i <= last; i++)
                   ((TFinalizeHWNDNotify)FNotifyList[i])(Handle);
               object list = FNotifyList;
               Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref list);
               FNotifyList = list as TList;
           }
       }
 
       public void RegisterFinalizeNotify(TFinalizeHWNDNotify Proc)
       {
           if (null == FNotifyList)
               FNotifyList = new TList();
           FNotifyList.Add((object)Proc);
       }
 
       public void UnregisterFinalizeNotify(TFinalizeHWNDNotify Proc)
       {
           if (null != FNotifyList)
               FNotifyList.Remove((object)Proc);
       }

   }
}
