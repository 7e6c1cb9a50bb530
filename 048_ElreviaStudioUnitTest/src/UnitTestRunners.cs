/*
 * Wrapper exposed to COM and to foreach over a replaceable TestRunnerList. It counts, indexes and
 * enumerates the runners stored there.
 */
using System.Collections;

namespace Elrevia.Studio.UnitTest
{
    public class UnitTestRunners : IUnitTestRunners, IEnumerable
    {
        private TestRunnerList mTestRunnerList;

        public UnitTestRunners()
        {
            mTestRunnerList = new TestRunnerList();
        }

        public IEnumerator GetEnumerator()
        {
            return mTestRunnerList.GetEnumerator();
        }

        /// <summary>
        /// The argument is cast to UnitTestRunner, so any other IUnitTestRunner implementation
        /// throws InvalidCastException.
        /// </summary>
        public void Add(IUnitTestRunner testRunner)
        {
            mTestRunnerList.Add((UnitTestRunner)testRunner);
        }

        public void Remove(IUnitTestRunner testRunner)
        {
            mTestRunnerList.Remove((UnitTestRunner)testRunner);
        }

        public int Count
        {
            get
            {
                return mTestRunnerList.Count;
            }
        }

        public IUnitTestRunner this[int index]
        {

            get
            {
                return (IUnitTestRunner)mTestRunnerList[index];
            }
        }

        /// <summary>
        /// UnitTestFramework reads and replaces the inner list through this property when it
        /// serializes the TestRunners element.
        /// </summary>
        internal TestRunnerList TestRunnerCollection
        {
            get { return mTestRunnerList; }
            set { mTestRunnerList = value; }
        }
    }
}
