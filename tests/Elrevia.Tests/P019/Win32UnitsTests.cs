/*
 * Covers the Win32-facing units: threads created suspended and then resumed, registry values
 * written and read through TRegistry, TRegIniFile and the ComObj helpers, object stacks, queues
 * and bucket lists, and the marshalled sizes and interface queries of several interop records and
 * shell interfaces. Both thread classes are made suspended, so a check that Execute has not run
 * yet means something. Each registry test deletes the key it wrote as its last step.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Registry;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class Win32UnitsTests
    {
        class SumThread : TThread
        {
            /// <summary>
            /// Passing true makes the thread suspended, so Execute waits for Resume.
            /// </summary>
            public SumThread() : base(true) { }
            protected override void Execute()
            {
                int Sum = 0;
                for (int I = 1; I <= 10; I++) Sum += I;
                // ReturnValue is what WaitFor hands back: 1 through 10 add up to 55.
                ReturnValue = Sum;
            }
        }

        [Fact]
        public void ThreadRunsExecuteOnceResumedAndWaitForReturnsItsValue()
        {
            SumThread Thread = new SumThread();
            Assert.True(Thread.Suspended);
            Thread.Resume();
            // WaitFor blocks until Execute ends; FatalException stays null because Execute raised
            // nothing.
            Assert.Equal(55u, Thread.WaitFor());
            Assert.Null(Thread.FatalException);
        }

        class TRunThread : TWin32Thread
        {
            /// <summary>
            /// The flag is volatile because the worker thread writes it and the test thread reads
            /// it.
            /// </summary>
            public volatile bool Ran;
            public TRunThread() : base(true) { }
            protected override void Execute() { Ran = true; }
        }

        [Fact]
        public void AWin32ThreadCreatedSuspendedRunsExecuteOnlyOnceResumed()
        {
            TRunThread Thread = new TRunThread();
            // The pause gives the thread time to run if creating it had started it, so Ran still
            // false shows that it waits for Resume.
            System.Threading.Thread.Sleep(100);
            Assert.False(Thread.Ran);
            Thread.Resume();
            Thread.WaitFor();
            Assert.True(Thread.Ran);
        }

        [Fact]
        public void RegistryWritesAKeyAndReadsItBack()
        {
            const string Path = "\\Software\\Elrevia.Tests\\P019";
            TRegistry Writer = new TRegistry();
            // Passing true creates the key when it does not exist yet.
            Assert.True(Writer.OpenKey(Path, true));
            Writer.WriteString("Name", "form1");
            Writer.WriteInteger("Count", 3);
            Writer.CloseKey();

            // This file is rooted one level up, so the section P019 selects the key written above.
            TRegIniFile Ini = new TRegIniFile("\\Software\\Elrevia.Tests");
            Assert.Equal("form1", Ini.ReadString("P019", "Name", ""));
            // A missing value returns the given default rather than raising.
            Assert.Equal("none", Ini.ReadString("P019", "Missing", "none"));

            TRegistry Reader = new TRegistry();
            Assert.True(Reader.OpenKeyReadOnly(Path));
            Assert.Equal(3, Reader.ReadInteger("Count"));
            // Name holds a string, so reading it as an integer raises ERegistryException rather
            // than converting it.
            Assert.Throws<ERegistryException>(() => Reader.ReadInteger("Name"));
            Reader.CloseKey();
            // The writer deletes the key after the reader has closed it, and KeyExists then
            // confirms that it is gone.
            Assert.True(Writer.DeleteKey(Path));
            Assert.False(Reader.KeyExists(Path));
        }

        [Fact]
        public void CreateRegKeyStoresTheWholeValue()
        {
            const string Key = "Software\\Elrevia.Tests\\P019ComObj";
            // The same root handle goes to every call, so the key is written, read and deleted in
            // one place; the non-ASCII text checks that the whole string survives the round trip.
            Elrevia.Vcl.ComObj.Unit.CreateRegKey(Key, "Name", "Grüße", 0x80000001);
            Assert.Equal("Grüße", Elrevia.Vcl.ComObj.Unit.GetRegStringValue(Key, "Name", 0x80000001));
            Elrevia.Vcl.ComObj.Unit.DeleteRegKey(Key, 0x80000001);
        }

        [Fact]
        public void StackPopsTheNewestAndQueueTheOldest()
        {
            // Both are used through their base types, so Push and Pop alone decide the order.
            TStack Stack = new TObjectStack();
            TQueue Queue = new TObjectQueue();
            foreach (string S in new[] { "a", "b", "c" }) { Stack.Push(S); Queue.Push(S); }
            Assert.Equal("c", Stack.Peek());
            Assert.Equal("c", Stack.Pop());
            Assert.Equal("a", Queue.Pop());
            Assert.Equal("b", Queue.Peek());
            // After one pop each, two items remain in both.
            Assert.Equal(2, Stack.Count());
            Assert.Equal(2, Queue.Count());
        }

        [Fact]
        public void BucketListMapsItemsRejectsDuplicatesAndAssignCopies()
        {
            // The two lists have different bucket sizes; Assign copies the entries whatever the
            // size.
            TBucketList List = new TBucketList(TBucketListSizes.bl4);
            List.Add("a", 1);
            List.Add("b", 2);
            // Adding an item already present raises EListError rather than replacing its data.
            Assert.Throws<EListError>(() => List.Add("a", 3));
            TBucketList Copy = new TBucketList(TBucketListSizes.bl16);
            Copy.Assign(List);
            Assert.Equal(2, Copy["b"]);
            // Remove returns the data stored for the item; removing it from the copy leaves the
            // source list untouched.
            Assert.Equal(1, Copy.Remove("a"));
            Assert.False(Copy.Exists("a"));
            Assert.True(List.Exists("a"));
        }

        [Fact]
        public void RecordsEndingInAOneElementArrayMarshalAtTheirNativeSize()
        {
            // 28 and 6 are the expected native sizes, which count the trailing one-element array.
            Assert.Equal(28, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.Windows.tagEXTLOGPEN)));
            Assert.Equal(6, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Elrevia.Vcl.Windows.MENUITEMTEMPLATE)));
        }

        class Band : Elrevia.Vcl.ShlObj.IInputObject
        {
            /// <summary>
            /// Minimal members: only the interface that the class declares matters for the query
            /// below.
            /// </summary>
            public int UIActivateIO(Elrevia.Delphi.LongBool fActivate, ref Elrevia.Vcl.Windows.tagMSG lpMsg) { return 0; }
            public int HasFocusIO() { return 0; }
            public int TranslateAcceleratorIO(ref Elrevia.Vcl.Windows.tagMSG lpMsg) { return 1; }
        }

        class ChangeSink : Elrevia.Vcl.ShlObj.IShellChangeNotify
        {
            public int OnChange(int lEvent, ref Elrevia.Vcl.ShlObj._ITEMIDLIST pidl1, ref Elrevia.Vcl.ShlObj._ITEMIDLIST pidl2) { return 0; }
        }

        // A band answers its host's query for the input object, and a change sink the shell's.
        [Fact]
        public void AShellObjectAnswersTheQueryForItsInterfaceId()
        {
            System.Guid Id = new System.Guid(Elrevia.Vcl.ShlObj.Unit.SID_IInputObject);
            System.IntPtr Found;
            // GetIUnknownForObject wraps the object for COM, and QueryInterface returning 0 (S_OK)
            // shows that the wrapper exposes the interface under that id.
            Assert.Equal(0, System.Runtime.InteropServices.Marshal.QueryInterface(System.Runtime.InteropServices.Marshal.GetIUnknownForObject(new Band()), ref Id, out Found));
            // The change sink is queried under a literal id, which succeeds only if its interface
            // declares that same id.
            Id = new System.Guid("D82BE2B1-5764-11D0-A96E-00C04FD705A2");
            Assert.Equal(0, System.Runtime.InteropServices.Marshal.QueryInterface(System.Runtime.InteropServices.Marshal.GetIUnknownForObject(new ChangeSink()), ref Id, out Found));
        }

        [Fact]
        public void AServiceConfigRecordKeepsEveryDependency()
        {
            System.Type Record = typeof(Elrevia.Vcl.WinSvc._QUERY_SERVICE_CONFIGW);
            // The record is zeroed byte by byte so every pointer field except the dependency list
            // reads as null.
            System.IntPtr Native = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(Record));
            // Each name ends in a null and the conversion adds one more at the end, so the list is
            // double null-terminated; 4 + 1 + 6 + 1 gives the 12 characters read below.
            System.IntPtr Deps = System.Runtime.InteropServices.Marshal.StringToHGlobalUni("Dep1\0+Group\0");
            for (int I = 0; I < System.Runtime.InteropServices.Marshal.SizeOf(Record); I++) System.Runtime.InteropServices.Marshal.WriteByte(Native, I, 0);
            System.Runtime.InteropServices.Marshal.WriteIntPtr(Native, (int)System.Runtime.InteropServices.Marshal.OffsetOf(Record, "lpDependencies"), Deps);
            var Config = (Elrevia.Vcl.WinSvc._QUERY_SERVICE_CONFIGW)System.Runtime.InteropServices.Marshal.PtrToStructure(Native, Record);
            // Reading exactly 12 characters checks that the field keeps the text past the first
            // null and does not stop at Dep1.
            Assert.Equal("Dep1\0+Group\0", System.Runtime.InteropServices.Marshal.PtrToStringUni(Config.lpDependencies, 12));
            // Both blocks are unmanaged memory and are freed by hand.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(Deps);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(Native);
        }
    }
}
