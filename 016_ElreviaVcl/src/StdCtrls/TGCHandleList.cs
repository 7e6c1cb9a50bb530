namespace Elrevia.Vcl.StdCtrls {
/// <summary>
/// A hashtable whose values are GCHandle instances; Clear frees every allocated handle before
/// dropping the entries, so handles removed by other means stay pinned.
/// </summary>
internal sealed class TGCHandleList : System.Collections.Hashtable {
    void FreeHandles() {
        // Values are boxed GCHandle structs, so each is unboxed to a copy; freeing the copy still
        // releases the underlying handle.
        System.Runtime.InteropServices.GCHandle handle; System.Collections.IEnumerator values = ((System.Collections.IEnumerable)Values).GetEnumerator(); while (values.MoveNext()) {
            // Zero and unallocated handles are skipped, because GCHandle.Free throws on a handle
            // that is not allocated.
            handle = (System.Runtime.InteropServices.GCHandle)values.Current; if ((nint)(nint)handle != (nint)System.IntPtr.Zero && handle.IsAllocated) handle.Free();
        }
    }
    public override void Clear() {
        // Handles are freed before base.Clear so the values are still reachable when they are
        // released.
        FreeHandles(); base.Clear();
    }
    static TGCHandleList() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    public TGCHandleList() {
    }
    public TGCHandleList(int capacity) : base(capacity) {
    }
    public TGCHandleList(int capacity, float loadFactor) : base(capacity, loadFactor) {
    }
    public TGCHandleList(int capacity, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(capacity, loadFactor, hcp, comparer) {
    }
    public TGCHandleList(System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(hcp, comparer) {
    }
    public TGCHandleList(int capacity, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(capacity, hcp, comparer) {
    }
    public TGCHandleList(System.Collections.IDictionary d) : base(d) {
    }
    public TGCHandleList(System.Collections.IDictionary d, float loadFactor) : base(d, loadFactor) {
    }
    public TGCHandleList(System.Collections.IDictionary d, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(d, hcp, comparer) {
    }
    public TGCHandleList(System.Collections.IDictionary d, float loadFactor, System.Collections.IHashCodeProvider hcp, System.Collections.IComparer comparer) : base(d, loadFactor, hcp, comparer) {
    }
}
}
