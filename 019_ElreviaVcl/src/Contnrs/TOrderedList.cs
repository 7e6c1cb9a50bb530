using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Contnrs
{
    /// <summary>
    /// Base of TStack and TQueue: each decides in PushItem where a new item goes, and Pop and Peek
    /// always take the last item of List.
    /// </summary>
    public abstract class TOrderedList
    {
        internal TList FList;

        protected internal TList List
        {
            get { return FList; }
        }

        public TOrderedList()
        {
            FList = new TList();
        }

        protected internal abstract void PushItem([In] object AItem);

        protected internal virtual object PeekItem()
        {
            return List[List.Count - 1];
        }

        protected internal virtual object PopItem()
        {
            object Result = PeekItem();
            List.Delete(List.Count - 1);
            return Result;
        }

        public int Count()
        {
            return List.Count;
        }

        public object Push([In] object AItem)
        {
            PushItem(AItem);
            return AItem;
        }

        public object Pop()
        {
            return PopItem();
        }

        public object Peek()
        {
            return PeekItem();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
