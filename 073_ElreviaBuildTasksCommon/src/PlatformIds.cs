/*
 * Gives each platform one distinct bit, from 0x01 up to 0x80000, so a set of platforms fits in a
 * single int mask. For example, pidWin32 | pidWin64 is 3, and (mask & pidLinux64) != 0 tests for
 * Linux64. The next free bit is 0x100000, and all twenty fit well under the 31 bits of a positive
 * int.
 */
using System.Runtime.CompilerServices;

namespace Elrevia.Build.Tasks.Common
{
    public class PlatformIds
    {
        public const int pidWin32 = 0x01;      /*   1 */
        public const int pidWin64 = 0x02;      /*   2 */
        public const int pidOSX32 = 0x04;      /*   4 */
        public const int pidiOSSimulator32 = 0x08;      /*   8 */
        public const int pidAndroidArm32 = 0x10;      /*  16 */
        public const int pidLinux32 = 0x20;      /*  32 */
        public const int pidiOSDevice32 = 0x40;      /*  64 */
        public const int pidLinux64 = 0x80;      /* 128 */
        public const int pidWinNX32 = 0x100;     /* 256 */
        public const int pidWinIoT32 = 0x200;     /* 512 */
        public const int pidiOSDevice64 = 0x400;     /* 1024 */
        public const int pidWinARM32 = 0x800;     /* 2048 */
        public const int pidOSX64 = 0x1000;    /* 4096 */
        public const int pidLinuxArm32 = 0x2000;    /*  8192 */
        public const int pidLinuxArm64 = 0x4000;    /* 16384 */
        public const int pidAndroidArm64 = 0x8000;    /* 32768 */
        public const int pidiOSSimulator64 = 0x10000;   /*  65536 */
        public const int pidOSXArm64 = 0x20000;  /* 131072 */
        public const int pidWinArm64 = 0x40000;  /* 262144 */
        public const int pidiOSSimulatorArm64 = 0x80000;  /* 524288 */
    }
}
