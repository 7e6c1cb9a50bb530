using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Xunit;

namespace Elrevia.Tests.P019
{
    public class Win32UnitsTests
    {
        class SumThread : TThread
        {
            public SumThread() : base(true) { }
            protected override void Execute()
            {
                int Sum = 0;
                for (int I = 1; I <= 10; I++) Sum += I;
                ReturnValue = Sum;
            }
        }

        [Fact]
        public void ThreadRunsExecuteOnceResumedAndWaitForReturnsItsValue()
        {
            SumThread Thread = new SumThread();
            Assert.True(Thread.Suspended);
            Thread.Resume();
            Assert.Equal(55u, Thread.WaitFor());
            Assert.Null(Thread.FatalException);
        }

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
