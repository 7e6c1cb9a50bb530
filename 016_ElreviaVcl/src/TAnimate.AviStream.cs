/*
 * Opens the clip's data as a stream so that frame information can be read from it, and makes sure
 * the ComCtrls static setup runs before TAnimate is used. The caller owns the returned stream and
 * must free it.
 */
using System;
using System.Runtime.CompilerServices;

using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
    public partial class TAnimate
    {
        private const ushort OpenReadShareDenyNone = 64;

        static TAnimate()
        {
            // Forces the ComCtrls static constructor to run when TAnimate's own static setup runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            return;
        }
        
        private static TStream GetAviStream([System.Runtime.InteropServices.In] TAnimate Self)
        {
            TStream Result = null;
            // A file name takes precedence and is opened through TFileStream with the
            // OpenReadShareDenyNone mode.
            if (Elrevia.Delphi.Units.System.CompareStr(Self.FFileName, (System.String)"") != 0)
            {
                Result = new TFileStream(Self.FFileName, OpenReadShareDenyNone);
            }
            else
            {
                // Otherwise the clip is read as an "AVI" resource from the module that
                // GetActualResHandle picks. The resource is found by ResName or by the id from
                // GetActualResId, whose string or int form selects the TResourceStream overload.
                System.Int32 Instance = Self.GetActualResHandle();
                if (Elrevia.Delphi.Units.System.CompareStr(Self.FResName, (System.String)"") != 0)
                {
                    Result = new TResourceStream(Instance, Self.FResName, (System.String)("AVI"));
                }
                else
                {
                    System.Object ResId = Self.GetActualResId();
                    if (ResId is System.String) {
	                    Result = new TResourceStream(Instance, ResId as string, (System.String)("AVI"));
                    } else {
	                    Result = new TResourceStream(Instance, (int)ResId, (System.String)("AVI"), default(TResourceStream.__n2187f4312887aa794b77cbf3));
                    }
                }
            }

            return Result;
        }
    }
}
