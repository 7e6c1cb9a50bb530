/*
 * Names each platform as a string constant that other code can compare against. The text does not
 * always follow the field name: cAndroidArm32Platform is "Android", ciOSSimulator32Platform is
 * "iOSSimulator", and cWinArmPlatform is "WinARM". Use the constant rather than retyping the
 * literal, because String comparisons are case-sensitive by default.
 */
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Build.Tasks.Common
{
    public class Platforms
    {
        public const String cWin32Platform    = "Win32";
        public const String cWinNX32Platform  = "WinNX32";
        public const String cWinIoT32Platform = "WinIoT32";
        public const String cWinArmPlatform   = "WinARM";

        public const String cOSX32Platform    = "OSX32";
        public const String cOSX64Platform    = "OSX64";
        public const String cOSXArm64Platform = "OSXARM64";

        public const String cWin64Platform    = "Win64";

        public const String cLinux32Platform      = "Linux32";
        public const String cLinux64Platform      = "Linux64";

        public const String cAndroidArm32Platform = "Android";
        public const String cAndroidArm64Platform = "Android64";

        public const String ciOSSimulator32Platform = "iOSSimulator";  // old iOS Simulator Arm32 platform name
        public const String ciOSSimulator64Platform = "iOSSimulator64";  // iOS Simulator x86-64
        public const String ciOSSimulatorArm64Platform = "iOSSimARM64";  // iOS Simulator Arm64 - Tokyo release (12.1)

        public const String ciOSDevice32Platform = "iOSDevice32";
        public const String ciOSDevice64Platform = "iOSDevice64";
    }
}
