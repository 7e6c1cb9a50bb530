/*
 * COM-visible entry point that produces test code for a parsed unit, using the given test
 * properties.
 */
using System;
using System.Runtime.InteropServices;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Elrevia.Studio.UnitTest
{
    [Guid("84ECBF65-217B-45CE-AA58-5B4CF30C9497")]
    [ComVisible(true)]
    public interface IUnitTestGenerator
    {
        void Generate(IUnitTestUnit unitUnderTest, IUnitTestProperties testProperties);
    }
}
