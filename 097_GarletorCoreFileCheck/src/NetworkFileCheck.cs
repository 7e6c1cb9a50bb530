/*
 * Exposes a native license-check library's network-licensing functions as instance methods. The
 * constructor asks the base class's GenerateWin32Delegate for one typed delegate per export name
 * and stores each one in an internal field. Every public method forwards its arguments to the
 * matching delegate and returns the int result unchanged. The DLL path and server name both go to
 * the base constructor before any binding happens, and no method adds checks of its own.
 */
using System.Text;

namespace Garletor.Core.FileCheck
{
    public class NetworkFileCheck : AbstractFileCheck, INetworkFileCheck
    {
        /// <summary>
        /// Each field is bound once in the constructor and never reassigned in this class; being
        /// internal, the fields are reachable from the same assembly without the wrappers.
        /// </summary>
        internal _AuthorizeLicenseSeatDelegate _AuthorizeLicenseSeat;
        internal _ExportLicenseSeatDelegate _ExportLicenseSeat;
        internal _GetConcurrentUsersDelegate _GetConcurrentUsers;
        internal _GetMaxNumberOfUsersDelegate _GetMaxNumberOfUsers;
        internal _GetMaxUserStatisticDelegate _GetMaxUserStatistic;
        internal _IsServerLocalDelegate _IsServerLocal;
        internal _LogUserOnDelegate _LogUserOn;
        internal _LogUserOffDelegate _LogUserOff;
        internal _ReturnLicenseSeatDelegate _ReturnLicenseSeat;
        internal _DisplayRequestNumberDelegate _DisplayRequestNumber;

        /// <summary>
        /// Binds all ten delegates right after the base constructor runs; each string must match
        /// the export name exactly, and each delegate type must match that export's native
        /// signature.
        /// </summary>
        public NetworkFileCheck(string fileCheckDll, string netBiosServerName) : base(fileCheckDll, netBiosServerName)
        {
            _AuthorizeLicenseSeat =
                (_AuthorizeLicenseSeatDelegate)
                    GenerateWin32Delegate("AuthorizeLicenseSeat", typeof (_AuthorizeLicenseSeatDelegate));
            _ExportLicenseSeat =
                (_ExportLicenseSeatDelegate)
                    GenerateWin32Delegate("ExportLicenseSeat", typeof (_ExportLicenseSeatDelegate));
            _GetConcurrentUsers =
                (_GetConcurrentUsersDelegate)
                    GenerateWin32Delegate("GetConcurrentUsers", typeof (_GetConcurrentUsersDelegate));
            _GetMaxNumberOfUsers =
                (_GetMaxNumberOfUsersDelegate)
                    GenerateWin32Delegate("GetMaxNumberOfUsers", typeof (_GetMaxNumberOfUsersDelegate));
            _GetMaxUserStatistic =
                (_GetMaxUserStatisticDelegate)
                    GenerateWin32Delegate("GetMaxUserStatistic", typeof (_GetMaxUserStatisticDelegate));
            _IsServerLocal = (_IsServerLocalDelegate) GenerateWin32Delegate("IsServerLocal", typeof (_IsServerLocalDelegate));
            _LogUserOn = (_LogUserOnDelegate) GenerateWin32Delegate("LogUserOn", typeof (_LogUserOnDelegate));
            _LogUserOff = (_LogUserOffDelegate) GenerateWin32Delegate("LogUserOff", typeof (_LogUserOffDelegate));
            _ReturnLicenseSeat =
                (_ReturnLicenseSeatDelegate) GenerateWin32Delegate("ReturnLicenseSeat", typeof (_ReturnLicenseSeatDelegate));
            _DisplayRequestNumber =
                (_DisplayRequestNumberDelegate) GenerateWin32Delegate("DisplayRequestNumber", typeof (_DisplayRequestNumberDelegate));
        }

        /// <summary>
        /// The StringBuilder goes to the native function as its output buffer, so the caller must
        /// give it enough capacity before the call; days is passed through as-is.
        /// </summary>
        public int AuthorizeLicenseSeat(string authorizationRequestNumber, StringBuilder authorizationNumber, int days)
        {

            return _AuthorizeLicenseSeat(authorizationRequestNumber, authorizationNumber, days);
        }

        public int ExportLicenseSeat(string authorizationNumber)
        {
            return _ExportLicenseSeat(authorizationNumber);
        }

        public int GetConcurrentUsers()
        {
            return _GetConcurrentUsers();
        }

        public int GetMaxNumberOfUsers()
        {
            return _GetMaxNumberOfUsers();
        }

        /// <summary>
        /// value is passed by reference, so whatever the native function writes into it reaches the
        /// caller.
        /// </summary>
        public int GetMaxUserStatistic(ref long value)
        {
            return _GetMaxUserStatistic(ref value);
        }

        public int IsServerLocal()
        {
            return _IsServerLocal();
        }

        /// <summary>
        /// random and checksum arrive by value and are passed by reference as local copies, so
        /// anything the native function writes back to them is not returned; only the int result
        /// reaches the caller.
        /// </summary>
        public int LogUserOn(long random, long checksum)
        {
            return _LogUserOn(ref random, ref checksum);
        }

        public int LogUserOff(long random, long checksum)
        {
            return _LogUserOff(ref random, ref checksum);
        }

        public int ReturnLicenseSeat()
        {
            return _ReturnLicenseSeat();
        }

        public int DisplayRequestNumber(StringBuilder requestNumber)
        {
            return _DisplayRequestNumber(requestNumber);
        }

        /// <summary>
        /// These signatures control how arguments are marshaled to the native exports; changing a
        /// parameter type or ref modifier changes what the native side receives.
        /// </summary>
        internal delegate int _AuthorizeLicenseSeatDelegate(string parmAuthorizationRequestNumber,
            StringBuilder parmAuthorizationNumber, int parmDays);

        internal delegate int _ExportLicenseSeatDelegate(string parmAuthorizationNumber);

        internal delegate int _GetConcurrentUsersDelegate();

        internal delegate int _GetMaxNumberOfUsersDelegate();

        internal delegate int _GetMaxUserStatisticDelegate(ref long parmValue);

        internal delegate int _IsServerLocalDelegate();

        internal delegate int _LogUserOffDelegate(ref long parmRandomNumber, ref long parmChecksum);

        internal delegate int _LogUserOnDelegate(ref long parmRandomNumber, ref long parmChecksum);

        internal delegate int _ReturnLicenseSeatDelegate();

        internal delegate int _DisplayRequestNumberDelegate(StringBuilder requestNumber);
    }
}
