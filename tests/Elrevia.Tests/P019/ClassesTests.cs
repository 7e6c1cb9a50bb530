/*
 * Tests the basics of the classes unit: sorted string lists and name=value pairs, lists, owning
 * object lists and collections, memory and file streams with their sharing modes, the component
 * enumerator, the writer and reader round trip, threads and the interface list. Temporary files go
 * in the system temp folder, and each test that makes one deletes it at the end. The streaming
 * tests write a root component or a single value into a TMemoryStream, rewind it, and read it back
 * with TReader.
 */
using System.ComponentModel;
using System.IO;
using Elrevia.Vcl.Classes;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class ClassesTests
    {
        [Fact]
        public void SortedStringListFindsKeepsOrderAndRoundTripsAFile()
        {
            TStringList List = new TStringList();
            List.Sorted = true;
            List.Duplicates = TDuplicates.dupIgnore;
            // Sorting ignores case, so "apple" is a duplicate of "Apple" and dupIgnore drops it,
            // leaving three strings.
            foreach (string S in new[] { "pear", "Apple", "fig", "apple" }) List.Add(S);
            Assert.Equal("Apple,fig,pear", List.CommaText);
            int Index;
            // Find ignores case too and reports where the string is: "fig" at 1.
            Assert.True(List.Find("FIG", out Index));
            Assert.Equal(1, Index);
            Assert.False(List.Find("kiwi", out Index));
            // A missing string reports where it would go: "kiwi" sorts after "fig" and before
            // "pear", so 2.
            Assert.Equal(2, Index);
            List.Duplicates = TDuplicates.dupError;
            Assert.Throws<EStringListError>(() => List.Add("PEAR"));
            // Once Duplicates is dupError, adding a duplicate raises EStringListError, and so does
            // inserting at a position in a sorted list.
            Assert.Throws<EStringListError>(() => List.Insert(0, "x"));

            TStringList Pairs = new TStringList();
            // The quoted entry keeps its spaces, giving the name "b c" and the value "2 3"; "d="
            // is a name with an empty value.
            Pairs.CommaText = "a=1,\"b c=2 3\",d=";
            // Names match without regard to case.
            Assert.Equal("2 3", Pairs.get_Values("B C"));
            // Setting a value to empty removes the "a" entry, so three entries become two.
            Pairs.set_Values("a", "");
            Assert.Equal(2, Pairs.Count);
            string FileName = Path.Combine(Path.GetTempPath(), "p019-strings.txt");
            Pairs.SaveToFile(FileName);
            TStringList Loaded = new TStringList();
            Loaded.LoadFromFile(FileName);
            Assert.Equal(Pairs.Text, Loaded.Text);
            File.Delete(FileName);
        }

        [Fact]
        public void ListsAndCollectionsHoldTheirItems()
        {
            TList List = new TList();
            List.Add("b"); List.Add("a"); List.Add("c");
            // The ordinal comparison sorts the items into "a", "b", "c".
            List.Sort((A, B) => string.CompareOrdinal((string) A, (string) B));
            Assert.Equal(new object[] { "a", "b", "c" }, new[] { List[0], List[1], List[2] });
            List.Delete(0);
            // After the first item is deleted, "c" moves from index 2 to index 1.
            Assert.Equal(1, List.IndexOf("c"));
            Assert.ThrowsAny<System.Exception>(() => List.Delete(5));

            // An owning object list frees what it deletes; Extract hands an item back unfreed.
            Elrevia.Vcl.Contnrs.TObjectList Owned = new Elrevia.Vcl.Contnrs.TObjectList();
            Component Kept = new Component(), Freed = new Component();
            bool KeptFreed = false, FreedFreed = false;
            Kept.Disposed += (S, E) => KeptFreed = true;
            Freed.Disposed += (S, E) => FreedFreed = true;
            Owned.Add(Kept); Owned.Add(Freed);
            // Extract takes Kept out without freeing it; Delete(0) then frees Freed, which is now
            // the only item.
            Owned.Extract(Kept);
            Owned.Delete(0);
            Assert.True(FreedFreed);
            Assert.False(KeptFreed);

            TCollection Items = new TCollection(new TCollectionItem.MetaTCollectionItem());
            TCollectionItem First = Items.Add();
            TCollectionItem Second = Items.Add();
            Assert.Equal(2, Items.Count);
            Assert.Same(Second, Items[1]);
            Assert.Equal(1, Second.Index);
            // Moving the second item to index 0 shifts the first to index 1.
            Second.Index = 0;
            Assert.Same(First, Items[1]);
            // Freeing the collection frees its items.
            Items.Dispose();
            Assert.Null(First.Collection);
        }

        [Fact]
        public void MemoryAndFileStreamsReadBackWhatWasWritten()
        {
            TMemoryStream Memory = new TMemoryStream();
            // Writes four bytes of the integer and then three more bytes, seven in all.
            Memory.WriteBuffer(0x12345678, 4);
            Memory.WriteBuffer(new byte[] { 1, 2, 3 }, 3);
            Assert.Equal(7, Memory.Size);
            Memory.Position = 0;
            int Value = 0;
            Memory.ReadBuffer(ref Value, 4);
            Assert.Equal(0x12345678, Value);
            byte[] Rest = new byte[4];
            // Read returns the 3 bytes that are left although 4 were asked for, while ReadBuffer
            // at the end raises EReadError.
            Assert.Equal(3, Memory.Read(ref Rest, 0, 4));
            Assert.Throws<EReadError>(() => Memory.ReadBuffer(Rest, 1));

            string FileName = Path.Combine(Path.GetTempPath(), "p019-stream.bin");
            Memory.SaveToFile(FileName);
            TFileStream File = new TFileStream(FileName, 0x20);
            TMemoryStream Copy = new TMemoryStream();
            // A count of 0 copies the whole file stream, so Copy ends with all seven bytes, and
            // byte 6 is the last one written, 3.
            Copy.CopyFrom(File, 0);
            // The file stream is freed at once, so the file can be deleted below.
            File.Free();
            Assert.Equal(Memory.Size, Copy.Size);
            Assert.Equal(3, Copy.Memory[6]);
            System.IO.File.Delete(FileName);
        }

        [Fact]
        public void FileStreamSharingFollowsTheModeBits()
        {
            string FileName = Path.Combine(Path.GetTempPath(), "p019-share.bin");
            System.IO.File.WriteAllBytes(FileName, new byte[] { 1 });
            TFileStream Open = new TFileStream(FileName, 0x40);       // read, deny none
            new TFileStream(FileName, 0x42).Free();                    // a second writer may open it
            Open.Free();
            Open = new TFileStream(FileName, 0x10);                    // read, exclusive
            // While the exclusive stream is open, a second open fails with IOException.
            Assert.Throws<IOException>(() => new TFileStream(FileName, 0x40));
            Open.Free();
            System.IO.File.Delete(FileName);
        }

        [Fact]
        public void ComponentEnumeratorWalksTheOwnedComponentsInOrder()
        {
            Component Owner = new Component(), First = new Component(), Second = new Component();
            TComponentHelper.InsertComponent(Owner, First);
            TComponentHelper.InsertComponent(Owner, Second);
            Elrevia.Vcl.TComponentEnumerator Walk = TComponentHelper.GetEnumerator(Owner);
            var Seen = new System.Collections.Generic.List<Component>();
            while (Walk.MoveNext()) Seen.Add(Walk.Current);
            Assert.Equal(new[] { First, Second }, Seen);
            Assert.False(TComponentHelper.GetEnumerator(First).MoveNext());
        }

        /// <summary>
        /// A plain component with string, integer, floating-point, Boolean and enumeration
        /// properties, so the writer and reader are tried on several kinds of value. Origin has a
        /// default of soBeginning, and the test sets soEnd so that its value differs from the
        /// default.
        /// </summary>
        public class TGauge : Component
        {
            public string Caption { get; set; }
            public int Position { get; set; }
            public double Ratio { get; set; }
            public bool Visible { get; set; }
            [DefaultValue(TSeekOrigin.soBeginning)] public TSeekOrigin Origin { get; set; }
        }

        [Fact]
        public void ComponentPropertiesStreamOutAndBackIn()
        {
            TGauge Gauge = new TGauge { Caption = "Fuel", Position = -300, Ratio = 0.25, Visible = true, Origin = TSeekOrigin.soEnd };
            Elrevia.Vcl.Classes.TComponentHelper.set_Name(Gauge, "Gauge1");
            TMemoryStream Stream = new TMemoryStream();
            TWriter Writer = new TWriter(Stream, 4096);
            Writer.WriteRootComponent(Gauge);
            // Disposing the writer puts what it buffered into the stream before the stream is
            // rewound.
            Writer.Dispose();

            Stream.Position = 0;
            TGauge Loaded = new TGauge();
            TReader Reader = new TReader(Stream, 4096);
            // The loaded component takes the saved name "Gauge1" along with each property.
            Reader.ReadRootComponent(Loaded);
            Assert.Equal("Gauge1", Elrevia.Vcl.Classes.TComponentHelper.get_Name(Loaded));
            Assert.Equal("Fuel", Loaded.Caption);
            Assert.Equal(-300, Loaded.Position);
            Assert.Equal(0.25, Loaded.Ratio);
            Assert.True(Loaded.Visible);
            Assert.Equal(TSeekOrigin.soEnd, Loaded.Origin);
        }

        [Fact]
        public void ANegativeOneByteIntegerReadsBackAsAVariant()
        {
            TMemoryStream Stream = new TMemoryStream();
            TWriter Writer = new TWriter(Stream, 4096);
            // The value -1 fits in one byte; ReadVariant gives back a value that converts to -1
            // again.
            Writer.WriteInteger(-1);
            Writer.Dispose();
            Stream.Position = 0;
            Assert.Equal(-1, System.Convert.ToInt32(new TReader(Stream, 4096).ReadVariant()));
        }

        class TWaiter : TThread
        {
            /// <summary>
            /// Flags that the test polls from another thread, hence volatile.
            /// </summary>
            public volatile bool Running, Stopped;
            /// <summary>
            /// Passes true so the thread is made suspended and starts only on Resume.
            /// </summary>
            public TWaiter() : base(true) { }
            protected override void Execute()
            {
                Running = true;
                // Sleeps in 10 ms steps for at most 500 steps, about 5 seconds, and ends early
                // once Terminated is set.
                for (int I = 0; I < 500 && !Terminated; I++) System.Threading.Thread.Sleep(10);
                // Records whether the loop ended because of Terminated rather than by running out
                // of steps.
                Stopped = Terminated;
            }
        }

        [Fact]
        public void AThreadCreatedSuspendedAndResumedIsStoppedWhenFreed()
        {
            TWaiter Thread = new TWaiter();
            Thread.Resume();
            while (!Thread.Running) System.Threading.Thread.Sleep(1);
            // Stopped is checked straight after Dispose, so Dispose must set Terminated and wait
            // for Execute to finish.
            Thread.Dispose();
            Assert.True(Thread.Stopped);
        }

        [Fact]
        public void InterfaceListChecksIndexesAndDeletesUnderItsLock()
        {
            TInterfaceList List = new TInterfaceList();
            object A = new object(), B = new object();
            List.Add(A);
            List.Add(B);
            Assert.Equal(1, List.IndexOf(B));
            // With two items the valid indexes are 0 and 1, so reading index 2 or writing index -1
            // raises EListError.
            Assert.Throws<EListError>(() => List[2]);
            Assert.Throws<EListError>(() => List[-1] = A);
            List.Delete(0);
            // After index 0 is deleted, B comes first and the count is 1.
            Assert.Same(B, List.First());
            Assert.Equal(1, List.Count);
            List.Clear();
            Assert.Equal(0, List.Count);
        }
    }
}
