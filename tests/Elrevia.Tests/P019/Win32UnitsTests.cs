using Elrevia.Vcl.Contnrs;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class Win32UnitsTests
    {
        [Fact]
        public void StackPopsTheNewestAndQueueTheOldest()
        {
            TStack Stack = new TObjectStack();
            TQueue Queue = new TObjectQueue();
            foreach (string S in new[] { "a", "b", "c" }) { Stack.Push(S); Queue.Push(S); }
            Assert.Equal("c", Stack.Peek());
            Assert.Equal("c", Stack.Pop());
            Assert.Equal("a", Queue.Pop());
            Assert.Equal("b", Queue.Peek());
            Assert.Equal(2, Stack.Count());
            Assert.Equal(2, Queue.Count());
        }
    }
}
