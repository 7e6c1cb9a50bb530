/*
 * Reports through Result, as the string "true" or "false", whether the bit belonging to
 * PlatformName is set in the integer given as TargetedPlatforms. Execute picks one mask per known
 * platform name and ANDs it with the parsed number. It returns true either way, so callers must
 * read Result to learn the answer.
 */
using System;
using System.Resources;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Globalization;
using Elrevia.Build.Tasks;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared
{
	/// <summary>
	/// This task checks if a platform is enabled
	/// </summary>   
	public class CheckPlatformEnabled : Microsoft.Build.Utilities.Task
    {
		/// <summary>
		/// Parsed with Convert.ToInt32, so it must be a base-10 Int32 string; null parses to 0 and
		/// gives "false", while non-numeric text throws FormatException.
		/// </summary>
		private string targetedPlatforms;
		/// <summary>
		/// Matched with ordinal, case-sensitive comparison against fixed names, so "win32" matches
		/// no branch.
		/// </summary>
		private string platformName;
		private string result;

		[Required]
		public string TargetedPlatforms
		{
			get
			{
				return targetedPlatforms;
			}
			set
			{
				targetedPlatforms = value;
			}
		}

		public string PlatformName
		{
			get
			{
				return platformName;
			}
			set
			{
				platformName = value;
			}
		}

		[Output]
		public string Result
		{
			get
			{
				return result;
			}
			set
			{
				result = value;
			}
		}

		/// <summary>
		/// Each mask is a distinct single bit, so flag ends up either 0 or exactly that mask.
		/// Example: TargetedPlatforms "5" with Win32 gives 5 &amp; 1 = 1 and Result "true"; with
		/// Win64 it gives 5 &amp; 2 = 0 and Result "false".
		/// </summary>
		public override Boolean Execute()
		{
			// Stays 0 when PlatformName matches no branch, so an unknown name yields "false"
			// rather than an error.
			Int32 flag = 0;

			if (platformName.Equals("Win32", StringComparison.Ordinal))
			{
				flag = Convert.ToInt32(targetedPlatforms) & 1;
            } // IRPlatform_Windows_Win32
            else if (platformName.Equals("Win64", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 2;
            } // IRPlatform_Windows_Win64
            else if (platformName.Equals("OSX32", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 4;
            } // IRPlatform_macOS_macOS32
            else if (platformName.Equals("OSX64", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 4096;
            } // IRPlatform_macOS_macOS64
            else if (platformName.Equals("OSXARM64", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 131072;
            } // IRPlatform_macOS_macOSAppleSilicon
            else if (platformName.Equals("iOSSimulator64", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 65536;
            } // IRPlatform_iPhone_iOSSimulator64
            else if (platformName.Equals("iOSSimARM64", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 524288;
            } //IRPlatfrom_iPhone_iOSSimulatorARM64
            else if (platformName.Equals("Android", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 16;
            } // IRPlatform_Android
            else if (platformName.Equals("Android64", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 32768;
            } // IRPlatform_Android64
            else if (platformName.Equals("Linux32", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 32;
            } // IRPlatform_Linux32
			else if (platformName.Equals("iOSDevice32", StringComparison.Ordinal))
			{
				flag = Convert.ToInt32(targetedPlatforms) & 64;
			} // IRPlatform_iPhone_iOSDevice32
            else if (platformName.Equals("Linux64", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 128;
            } // IRPlatform_Linux64
            else if (platformName.Equals("WinNX32", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 256;
            } // IRPlatform_Windows_NXEmulator
            else if (platformName.Equals("WinIoT32", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 512;
            } // IRPlatform_Windows_IoTEmulator
            else if (platformName.Equals("iOSDevice64", StringComparison.Ordinal))
            {
                flag = Convert.ToInt32(targetedPlatforms) & 1024;
            } // IRPlatform_iPhone_iOSDevice64

			// set result
			if (flag == 0)
				result = "false";
			else
				result = "true";

			// Success is returned whether or not the platform is enabled; only Result carries the
			// answer.
			return true;
		}
	}
}
