/*
 * Accepts an assembly only when two tests pass. Its public key token must equal one of three fixed
 * eight-byte tokens, and the runtime's strong-name check of its file on disk must report that the
 * signature was actually verified.
 */
using System.Reflection;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Host
{
	public class AssemblyValidator
	{
		[DllImport("mscoree.dll", CharSet=CharSet.Unicode)]
		private static extern bool StrongNameSignatureVerificationEx(string filePath, bool forceVerification, ref bool wasVerified);

		/// <summary>
		/// Compares byte by byte and returns false on any length difference; any exception, such as
		/// one thrown for a null array, also yields false.
		/// </summary>
		private bool CheckToken(byte[] asmToken, byte[] expectedToken)
		{
			try
			{
				if (asmToken.Length != expectedToken.Length)
				{
					return false;
				}
				for (int index = 0; index < asmToken.Length; ++index)
				{
					if (asmToken[index] != expectedToken[index])
					{
						return false;
					}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		public bool ValidateAssembly(Assembly assembly)
		{
			//Public key token for trusted key
			byte[] TRUST = new byte[8]
			{ (byte) 145, (byte) 214, (byte) 46, (byte) 187, (byte) 91, (byte) 13, (byte) 27, (byte) 27 };
			
			//Public key token for main key
			byte[] MAIN = new byte[8]
			{ (byte) 183, (byte) 122, (byte) 92, (byte) 86, (byte) 25, (byte) 52, (byte) 224, (byte) 137 };
			
			//Public key token for second key
			byte[] EMBT = new byte[8]
			{ (byte) 176, (byte) 63, (byte) 95, (byte) 127, (byte) 17, (byte) 213, (byte) 10, (byte) 58 };
			
			bool wasVerified = false;
			// Both the returned flag and wasVerified are used below; with forceVerification false
			// the runtime may skip the check, and then wasVerified stays false.
			bool flag = AssemblyValidator.StrongNameSignatureVerificationEx(assembly.Location, false, ref wasVerified);
			byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
			// Both conditions must hold and the result is wasVerified, so a file whose check fails
			// or is skipped is rejected even when its token matches.
			if ((this.CheckToken(publicKeyToken, MAIN) || this.CheckToken(publicKeyToken, EMBT) || this.CheckToken(publicKeyToken, TRUST)) && flag)
				return wasVerified;
			else
				return false;
		}
	}
}
