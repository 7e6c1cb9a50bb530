/*
 * Two checks on DBX common types, each built on a bare context and a no-op row. A parameter copied
 * for a given row carries that row in its value, and a reader item marked at end of stream keeps
 * that state while its list reports end of stream too.
 */
using System.Reflection;
using ZaldeTix;
using Xunit;

namespace Elrevia.Tests.P005
{
    public class DBXCommonTests
    {
        [Fact]
        public void AParameterCopiedForARowHasItsValueBoundToThatRow()
        {
            TDBXContext Context = new TDBXContext();
            TDBXParameter Source = new TDBXParameter(Context);
            Source.DataType = TDBXDataTypes.Int32Type;
            TDBXRow Row = new TDBXNoOpRow(Context);
            TDBXParameter Copy = new TDBXParameter(Context, Row, Source);
            // The value's row sits in a non-public field, so it is read through reflection.
            Assert.Same(Row, typeof(TDBXValue).GetField("FDbxRow", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Copy.Value));
        }

        [Fact]
        public void AnEndedReadersItemStaysEndedWhenItsRowIsRead()
        {
            TDBXActiveTableReaderList List = new TDBXActiveTableReaderList();
            TDBXStreamerRow Row = new TDBXNoOpRow(new TDBXContext());
            TDBXActiveTableReaderItem Item = List.AddDBXStreamerRow(Row, List.AllocateRowHandle(), false, false);
            // Setting the item's own flag is what the list's Eos then reflects.
            Item.ReaderEos = true;
            Assert.Same(Row, Item.StreamerRow);
            Assert.True(Item.ReaderEos);
            Assert.True(List.Eos);
        }
    }
}
