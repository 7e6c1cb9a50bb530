/*
 * Typed list of UnitTestRunner objects held in an ArrayList. The TestRunners array property is the
 * XML-serialized form, read and written by XmlSerializer. UnitTestRunners wraps this list and
 * enumerates it through the internal GetEnumerator.
 */
using System.Xml.Serialization;
using System.Collections;

namespace Elrevia.Studio.UnitTest
{
    public class TestRunnerList
    {
        private ArrayList mTestRunners;

        public TestRunnerList()
        {
            mTestRunners = new ArrayList();
        }

        internal IEnumerator GetEnumerator()
        {
            return mTestRunners.GetEnumerator();
        }

        public void Add(UnitTestRunner testRunner)
        {
            mTestRunners.Add(testRunner);
        }

        public void Remove(UnitTestRunner testRunner)
        {
            mTestRunners.Remove(testRunner);
        }

        public int Count
        {
            get
            {
                return mTestRunners.Count;
            }
        }

        public UnitTestRunner this[int index]
        {

            get
            {
                return (UnitTestRunner)mTestRunners[index];
            }
        }

        /// <summary>
        /// XmlSerializer writes each runner as a repeated UnitTestRunner element. On read it builds
        /// an array and passes it to the setter, which replaces the whole contents.
        /// </summary>
        [XmlElement("UnitTestRunner", typeof(UnitTestRunner))]
        public UnitTestRunner[] TestRunners
        {
            get
            {
                // Returns a new array each time, so changing the array does not change the list.
                return (UnitTestRunner[])mTestRunners.ToArray(typeof(UnitTestRunner));
            }

            set
            {
                mTestRunners.Clear();
                mTestRunners.AddRange(value);
            }
        }
    }
}
