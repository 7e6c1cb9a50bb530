/*
 * COM-creatable manager object; every member comes from UnitTestManagerService, which forwards to
 * the static UnitTestManager.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.UnitTest
{
    [Guid("AA49C578-229F-4556-86E7-EB5EA6514A00")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class TestFactory : UnitTestManagerService, IUnitTestManager
    {
        public TestFactory()
        {
        }
    }
}
