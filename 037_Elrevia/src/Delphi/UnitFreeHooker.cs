/*
 * Installs a managed callback as the unit-free hook of one native compiler library and chains it
 * to whatever hook was installed before. The constructor picks the library from the isDccil flag
 * or else the platform string, registers OnUnitFreed there, and keeps the returned previous hook.
 * When the native side reports a freed unit, OnUnitFreed takes the Compiler lock, calls the
 * UnitFreed handler if one is assigned, then passes the same unit pointer on to the previous hook
 * through the matching library. The library choice in the constructor and in OnUnitFreed must stay
 * identical so the saved hook is forwarded through the library that returned it.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi {
    /// <summary>
    /// Base type that only carries the UnitFreed handler; callers receive notifications by
    /// assigning that field on a concrete subclass.
    /// </summary>
    public abstract class UnitFreeHooker {
        /// <summary>
        /// A public delegate field rather than an event, so assigning with = replaces any handler
        /// already set; null means no handler, which OnUnitFreed checks before calling.
        /// </summary>
        public UnitFreedEvent UnitFreed;

        /// <summary>
        /// Protected so that only subclasses can create instances.
        /// </summary>
        protected UnitFreeHooker() {}
    }

    /// <summary>
    /// Each pair of imports below binds the same two entry points, SetUnitFreeHook and
    /// CallNextUnitFreeHook, in a different native library; DllImport resolves a library at its
    /// first call, so only the library picked by the constructor is loaded.
    /// </summary>
    internal class ExternUnitFreeHooker : UnitFreeHooker {
        /// <summary>
        /// Previous hook returned by the native SetUnitFreeHook; IntPtr.Zero means there was none,
        /// and OnUnitFreed then skips forwarding.
        /// </summary>
        private IntPtr oldHook;
        /// <summary>
        /// Holds the delegate passed to native code, so it stays reachable as long as this object
        /// does.
        /// </summary>
        private UnitFreedEvent unitFreeHook;
        /// <summary>
        /// When true, the dccil280 library is used and platformId is ignored in both the
        /// constructor and OnUnitFreed.
        /// </summary>
        private bool isDccil;
        /// <summary>
        /// Compared case-sensitively against the string literals in both switches; any value not
        /// listed, including null, falls to the dcc32280 library.
        /// </summary>
        private string platformId;

        [DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccilSetUnitFreeHook(UnitFreedEvent func);
        [DllImport("dccil280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccilCallNextUnitFreeHook(IntPtr func, IntPtr unit);
        /// <summary>
        /// Library reached through the default branch of both switches, used for every platform
        /// string not named there.
        /// </summary>
        [DllImport("dcc32280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr SetUnitFreeHook(UnitFreedEvent func);
        [DllImport("dcc32280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr Dcc64SetUnitFreeHook(UnitFreedEvent func);
        [DllImport("dcc64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void Dcc64CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        /// <summary>
        /// Shared by the "WinNX32" and "WinIoT32" platform strings.
        /// </summary>
        [DllImport("dccnx32280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccNX32SetUnitFreeHook(UnitFreedEvent func);
        [DllImport("dccnx32280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccNX32CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dccosx280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccOsxSetUnitFreeHook(UnitFreedEvent func);
        [DllImport("dccosx280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccOsxCallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dccosx64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccOsx64SetUnitFreeHook(UnitFreedEvent func);
        [DllImport("dccosx64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccOsx64CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dccosxarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]

        private static extern IntPtr DccOsxArm64SetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dccosxarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccOsxArm64CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccLinSetUnitFreeHook(UnitFreedEvent func);
        [DllImport("dcclinux280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccLinCallNextUnitFreeHook(IntPtr func, IntPtr unit);
        
        [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccLin64SetUnitFreeHook(UnitFreedEvent func);
        [DllImport("dcclinux64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccLin64CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccLinARMSetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dcclinuxarm280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccLinARMCallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccLinARM64SetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dcclinuxarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccLinARM64CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccIosArm32SetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dcciosarm280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccIosArm32CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccIosArm64SetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dcciosarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccIosArm64CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccIosSimSetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dccios32280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccIosSimCallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccIosSimArm64SetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dcciossimarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccIosSimArm64CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccAArmSetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dccaarm280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccAArmCallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccAArm64SetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dccaarm64280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccAArm64CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        [DllImport("dcca32280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetUnitFreeHook")]
        private static extern IntPtr DccA32SetUnitFreeHook(UnitFreedEvent func);

        [DllImport("dcca32280.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CallNextUnitFreeHook")]
        private static extern void DccA32CallNextUnitFreeHook(IntPtr func, IntPtr unit);

        /// <summary>
        /// The hook is installed during construction, so the object is active as soon as this
        /// returns and UnitFreed can still be null at that point.
        /// </summary>
        public ExternUnitFreeHooker(bool isDccil, string platform) {
            this.isDccil = isDccil;
            this.platformId = platform;
            // Created once, stored in a field and then passed to native code, so the instance
            // native code calls is the same one this object references.
            unitFreeHook = new UnitFreedEvent(OnUnitFreed);
            // The flag takes priority over the platform string: with isDccil true and platform
            // "Win64", the dccil280 library is still used.
            if (isDccil) {
                oldHook = DccilSetUnitFreeHook(unitFreeHook);
            }
            else {
                // Maps the platform string to a library, for example "Linux64" to dcclinux64280
                // and "OSXARM64" to dccosxarm64280; the returned previous hook is kept for
                // chaining.
                switch (platformId) {
                    // Both names fall through to the same dccnx32280 library.
                    case "WinNX32":
                    case "WinIoT32":
                        oldHook = DccNX32SetUnitFreeHook(unitFreeHook);
                        break;
                    case "OSX32":
                        oldHook = DccOsxSetUnitFreeHook(unitFreeHook);
                        break;
                    case "OSX64":
                        oldHook = DccOsx64SetUnitFreeHook(unitFreeHook);
                        break;
                    case "OSXARM64":
                        oldHook = DccOsxArm64SetUnitFreeHook(unitFreeHook);
                        break;
                    case "Win64":
                        oldHook = Dcc64SetUnitFreeHook(unitFreeHook);
                        break;
                    case "Linux32":
                        oldHook = DccLinSetUnitFreeHook(unitFreeHook);
                        break;
                    case "Linux64":
                        oldHook = DccLin64SetUnitFreeHook(unitFreeHook);
                        break;
                    case "LinuxARM32":
                        oldHook = DccLinARMSetUnitFreeHook(unitFreeHook);
                        break;
                    case "LinuxARM64":
                        oldHook = DccLinARM64SetUnitFreeHook(unitFreeHook);
                        break;
                    case "Android":
                        oldHook = DccAArmSetUnitFreeHook(unitFreeHook);
                        break;
                    case "Android64":
                        oldHook = DccAArm64SetUnitFreeHook(unitFreeHook);
                        break;
                    case "iOSSimulator":
                        oldHook = DccIosSimSetUnitFreeHook(unitFreeHook);
                        break;
                    case "iOSDevice32":
                        oldHook = DccIosArm32SetUnitFreeHook(unitFreeHook);
                        break;
                    case "iOSDevice64":
                        oldHook = DccIosArm64SetUnitFreeHook(unitFreeHook);
                        break;
                    case "iOSSimARM64":
                        oldHook = DccIosSimArm64SetUnitFreeHook(unitFreeHook);
                        break;
                    // Any other platform string, for example "Win32", or a null value, uses
                    // dcc32280.
                    default:
						oldHook = SetUnitFreeHook(unitFreeHook);
                        break;
                }
                
            }
        }

        /// <summary>
        /// Called from native code with the pointer of the unit being freed; the local handler runs
        /// first, then the previous hook gets the same pointer.
        /// </summary>
        private void OnUnitFreed(IntPtr unit) {
            // The lock covers both the managed handler and the chained native call, and the
            // finally block releases it even if the handler throws.
            Compiler.Lock();
            try {
                // Skips the handler when no one has assigned UnitFreed.
                if (UnitFreed != null) {
                    // Receives the raw native unit pointer unchanged.
                    UnitFreed(unit);
                }
                // A zero previous hook means nothing was installed before this one, so forwarding
                // stops here.
                if (oldHook != IntPtr.Zero) {
                    // Must follow the constructor's rule, since oldHook came from that library's
                    // SetUnitFreeHook and is passed back to its CallNextUnitFreeHook.
                    if (isDccil) {
                        DccilCallNextUnitFreeHook(oldHook, unit);
                    }
                    else {
                        // Mirrors the constructor's switch case for case; a platform added there
                        // needs the matching case here, otherwise it falls to the dcc32280 library
                        // with a hook pointer from a different library.
                        switch (platformId) {
                            // Shares one library, as in the constructor.
                            case "WinNX32":
                            case "WinIoT32":
                                DccNX32CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "OSX32":
                                DccOsxCallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "OSX64":
                                DccOsx64CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "OSXARM64":
                                DccOsxArm64CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "Win64":
                                Dcc64CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "Linux32":
                                DccLinCallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "Linux64":
                                DccLin64CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "LinuxARM32":
                                DccLinARMCallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "LinuxARM64":
                                DccLinARM64CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "Android":
                                DccAArmCallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "Android64":
                                DccAArm64CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "iOSSimulator":
                                DccIosSimCallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "iOSDevice32":
                                DccIosArm32CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "iOSDevice64":
                                DccIosArm64CallNextUnitFreeHook(oldHook, unit);
                                break;
                            case "iOSSimARM64":
                                DccIosSimArm64CallNextUnitFreeHook(oldHook, unit);
                                break;
                            // Matches the constructor's default, so unlisted platforms forward
                            // through dcc32280.
                            default:
								CallNextUnitFreeHook(oldHook, unit);
                                break;
                        }
                    }
                }
            }
            finally {
                // Runs whether the handler and the forwarding call succeed or throw, so the
                // Compiler lock taken at entry is always released.
                Compiler.UnLock();
            }
        }
    }
}
