/*
 * COM-visible defaults for test projects: their directory, the name of an unbound project and a
 * project name suffix.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.UnitTest
{
	[Guid("C9F93BB4-6075-418A-974A-88D1D7838A2B")]
    [ComVisible(true)]
	public interface IUnitTestProjectSettings
    {
        string DefaultTestDir { get; set; }

        string DefaultUnboundProjectName { get; set; }
        
        string DefaultProjectSuffix { get; set; }
	}
}
