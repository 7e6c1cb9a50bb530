/*
 * Builds the command line for the external paclient.exe tool as an MSBuild task. MSBuild fills the
 * many public properties, and the BeforeGetCommandLine override then walks a long else-if chain.
 * It appends the switch and comma-joined arguments of the first operation whose flag and required
 * values are set, so one invocation runs at most one operation. Execute first lets an attached
 * IPAClientHostObject host refuse an upload, and most later branches report progress to that host
 * through SendMessageToNotifyIDEProgress. ToolName, DisplayName, GenerateFullPathToTool and the
 * UTF-8 stream encodings tell the base how to launch and read the tool, and GetInputs supplies the
 * ProfileName items as inputs.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Resources;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared
{
	/// <summary>
	/// Every public property is a plain pass-through to its backing field with no validation. All
	/// null and empty checks happen in BeforeGetCommandLine, so setting a property never fails.
	/// </summary>
	public class PAClient : CommandLineTask
	{
		/// <summary>
		/// Returned by ToolName and used as the DisplayName fallback. It is a public mutable
		/// static, so changing it affects every instance.
		/// </summary>
		public static string TaskName = "paclient";

		public static string MetadataLocation = "paclienttask.xml";

		/// <summary>
		/// Compared case-insensitively against Android, Android64, Linux64 and iOSDevice64 in the
		/// CleanRemoteDir branch, so it must be non-null whenever that branch runs.
		/// </summary>
		string platformTarget;
		/// <summary>
		/// When true, the jarsign and apksign commands each get a trailing ,1 field.
		/// </summary>
		bool decryptAndroidPasswords;
		ITaskItem[] ProfileName_Field;
		string HostName_Field;
		string PortNumber_Field = "64211"; // The default KnownToolPort for this tool
		string SysRoot_Field;
		string PutLocalName_Field;
		string PutRemoteDir_Field;
		string PutRemoteName_Field;
		/// <summary>
		/// Defaults to true, so uploads use --put= unless this is set false, which switches the
		/// switch text to --keep --put=.
		/// </summary>
		bool PutOverWrite_Field = true;
		string PutOperation_Field;
		string AddFiles_Field;
		string RemoveFiles_Field;
		bool CleanRemoteDir_Field;
		string CleanRemoteTempFile_Field;
		bool SignApplication_Field;
		bool NotarizeApplication_Field;
		bool StapleTicket_Field;
		bool GetNotarizationInfo_Field;
		string KeysString_Field;
		string AppleID_Field;
		string AppSpecificPassword_Field;
		string TeamID_Field;
		string AppNotarizePath_Field;
		string AppZipPath_Field;
		string AdditionalNotarizeOptions_Field;
		string NotarizationInfoDelay_Field;
		string RequestUUIDFile_Field;
		string TokenFile_Field;
		bool AddEmbeddedMobileProvision_Field;
		string EmbeddedMobileProvisionName_Field;
		string Certificate_Field;
		string CodesignPath_Field;
		string Entitlements_Field;
		bool ProductBuild_Field;
		string Identity_Field;
		string InstallPath_Field;
		string PackageName_Field;
		bool CompileAssetCatalog_Field;
		string AssetCatalogDocument_Field;
		string AssetCatalogOutput_Field;
		bool CompileStoryboard_Field;
		string StoryboardDocument_Field;
		string StoryboardOutput_Field;
		bool Verbose_Field;
		string StopAfterErrors_Field;
		bool LocalOnly_Field;
		bool BundleApplication_Field;
		string BundleAppName_Field;
		string IPAInputName_Field;
		string IPAOutputName_Field;
		string ProvisionFile_Field;
		string BuildType_Field;
		string DeviceId_Field;
		bool InstallIpa_Field;
		bool GetBundleApp_Field;
		string RemoteBundleDir_Field;
		string ProjectDir_Field;
		string LocalBundleDir_Field;
		bool GeniOSUniversal_Field;
		string iOSArm64BinaryFile_Field;
		string iOSArmv7BinaryFile_Field;
		string UniversaliOSOutputPath_Field;
		bool AndroidDexCompile_Field;
		bool AndroidDexMerge_Field;
		string R8Location_Field;
		string JarFile_Field;
		string DexFile_Field;
		string MinApiLevel_Field;
		string ClasspathListFile_Field;
		string DexListFile_Field;
		bool AndroidApkGeneration_Field;
		string AaptLocation_Field;
		bool AndroidAabGeneration_Field = false;
		string JavaLocation_Field;
		string Aapt2Location_Field;
		string BundleToolLocation_Field;
		string JarSignerLocation_Field;
		string ApkSignerLocation_Field;
		string ZipAlignLocation_Field;
		string SrcDir_Field;
		string ResDir_Field;
		string AssetsDir_Field;
		string ClassesDir_Field;
		string Manifest_Field;
		string SDKApiPath_Field;
		string OutputPath_Field;
		bool AndroidJarSign_Field;
		bool AndroidApkSign_Field;
		bool AndroidZipAlign_Field;
		string UnsignedAPK_Field;
		string UnalignedAPK_Field;
		string AlignedAPK_Field;
		string SigAlg_Field;
		string DigestAlg_Field;
		string KeyStoreFile_Field;
		string KeyStorePass_Field;
		string AliasKey_Field;
		string AliasKeyPass_Field;
		string ValidDays_Field;
		string SizeAlign_Field;
		bool StripOutputFile_Field;
		string StripExePath_Field;
		string SourceOutputPath_Field;
		string DestOutputPath_Field;
		string MakeAppxToolLocation_Field;
		string SignToolLocation_Field;
		string UWPUnsignedAPPX_Field;
		bool UWPMakeAppx_Field;
		bool UWPSign_Field;
		string UWPMapFile_Field;
		string UWPCertificateFile_Field;
		string CertPassword_Field;
		string UWPTimeStampURL_Field;

		public string PlatformTarget
		{
			get { return platformTarget; }
			set { platformTarget = value; }
		}

		/// <summary>
		/// Required by MSBuild. GetInputs copies these items into the task's input list when
		/// GetInputsOverride yields null.
		/// </summary>
		[Required]
		public ITaskItem[] ProfileName
		{
			get { return this.ProfileName_Field; }
			set { this.ProfileName_Field = value; }
		}

		public string HostName
		{
			get { return this.HostName_Field; }
			set { this.HostName_Field = value; }
		}

		public string PortNumber
		{
			get { return this.PortNumber_Field; }
			set { this.PortNumber_Field = value; }
		}

		public string SysRoot
		{
			get { return this.SysRoot_Field; }
			set { this.SysRoot_Field = value; }
		}

		public string PutLocalName
		{
			get { return this.PutLocalName_Field; }
			set { this.PutLocalName_Field = value; }
		}

		public string PutRemoteDir
		{
			get { return this.PutRemoteDir_Field; }
			set { this.PutRemoteDir_Field = value; }
		}

		public string PutRemoteName
		{
			get { return this.PutRemoteName_Field; }
			set { this.PutRemoteName_Field = value; }
		}

		public Boolean PutOverWrite
		{
			get { return this.PutOverWrite_Field; }
			set { this.PutOverWrite_Field = value; }
		}

		/// <summary>
		/// Normally written as the third upload field. The exact string "64" instead selects the
		/// recursive pattern form in BeforeGetCommandLine.
		/// </summary>
		public string PutOperation
		{
			get { return this.PutOperation_Field; }
			set { this.PutOperation_Field = value; }
		}
		
		public string AddFiles
		{
			get { return this.AddFiles_Field; }
			set { this.AddFiles_Field = value; }
		}

		public string RemoveFiles
		{
			get { return this.RemoveFiles_Field; }
			set { this.RemoveFiles_Field = value; }
		}

		public Boolean CleanRemoteDir
		{
			get { return this.CleanRemoteDir_Field; }
			set { this.CleanRemoteDir_Field = value; }
		}

		public string CleanRemoteTempFile
		{
			get { return this.CleanRemoteTempFile_Field; }
			set { this.CleanRemoteTempFile_Field = value; }
		}

		public Boolean SignApplication
		{
			get { return this.SignApplication_Field; }
			set { this.SignApplication_Field = value; }
		}

		public Boolean NotarizeApplication
		{
			get { return this.NotarizeApplication_Field; }
			set { this.NotarizeApplication_Field = value; }
		}

		public Boolean StapleTicket
		{
			get { return this.StapleTicket_Field; }
			set { this.StapleTicket_Field = value; }
		}

		public Boolean GetNotarizationInfo
		{
			get { return this.GetNotarizationInfo_Field; }
			set { this.GetNotarizationInfo_Field = value; }
		}

		/// <summary>
		/// Semicolon-separated name=value pairs. Only CFBundleIdentifier is read from it, through
		/// GetKeyValue, while building the notarize command.
		/// </summary>
		public string KeysString
		{
			get { return this.KeysString_Field; }
			set { this.KeysString_Field = value; }
		}

		public string AppleID
		{
			get { return this.AppleID_Field; }
			set { this.AppleID_Field = value; }
		}

		public string AppSpecificPassword
		{
			get { return this.AppSpecificPassword_Field; }
			set { this.AppSpecificPassword_Field = value; }
		}

		public string TeamID
		{
			get { return this.TeamID_Field; }
			set { this.TeamID_Field = value; }
		}
		public string AppNotarizePath
		{
			get { return this.AppNotarizePath_Field; }
			set { this.AppNotarizePath_Field = value; }
		}
		public string AppZipPath
		{
			get { return this.AppZipPath_Field; }
			set { this.AppZipPath_Field = value; }
		}
		public string AdditionalNotarizeOptions
		{
			get { return this.AdditionalNotarizeOptions_Field; }
			set { this.AdditionalNotarizeOptions_Field = value; }
		}
		/// <summary>
		/// Checked against null, not empty, so an empty string still adds an empty delay field to
		/// the notarizationinfo command.
		/// </summary>
		public string NotarizationInfoDelay
		{
			get { return this.NotarizationInfoDelay_Field; }
			set { this.NotarizationInfoDelay_Field = value; }
		}
		/// <summary>
		/// Used two ways: the notarize command passes the path in single quotes, and the
		/// notarization info branch reads the file and sends its trimmed text.
		/// </summary>
		public string RequestUUIDFile
		{
			get { return this.RequestUUIDFile_Field; }
			set { this.RequestUUIDFile_Field = value; }
		}
		public string TokenFile
		{
			get { return this.TokenFile_Field; }
			set { this.TokenFile_Field = value; }
		}
		public Boolean AddEmbeddedMobileProvision
		{
			get { return this.AddEmbeddedMobileProvision_Field; }
			set { this.AddEmbeddedMobileProvision_Field = value; }
		}

		public string EmbeddedMobileProvisionName
		{
			get { return this.EmbeddedMobileProvisionName_Field; }
			set { this.EmbeddedMobileProvisionName_Field = value; }
		}

		public string Certificate
		{
			get { return this.Certificate_Field; }
			set { this.Certificate_Field = value; }
		}

		public string CodesignPath
		{
			get { return this.CodesignPath_Field; }
			set { this.CodesignPath_Field = value; }
		}

		public string Entitlements
		{
			get { return this.Entitlements_Field; }
			set { this.Entitlements_Field = value; }
		}

		public Boolean ProductBuild
		{
			get { return this.ProductBuild_Field; }
			set { this.ProductBuild_Field = value; }
		}

		public string Identity
		{
			get { return this.Identity_Field; }
			set { this.Identity_Field = value; }
		}

		public string InstallPath
		{
			get { return this.InstallPath_Field; }
			set { this.InstallPath_Field = value; }
		}

		public string PackageName
		{
			get { return this.PackageName_Field; }
			set { this.PackageName_Field = value; }
		}

		public Boolean CompileAssetCatalog
		{
			get { return this.CompileAssetCatalog_Field; }
			set { this.CompileAssetCatalog_Field = value; }
		}

		public string AssetCatalogDocument
		{
			get { return this.AssetCatalogDocument_Field; }
			set { this.AssetCatalogDocument_Field = value; }
		}

		public string AssetCatalogOutput
		{
			get { return this.AssetCatalogOutput_Field; }
			set { this.AssetCatalogOutput_Field = value; }
		}

		public Boolean CompileStoryboard
		{
			get { return this.CompileStoryboard_Field; }
			set { this.CompileStoryboard_Field = value; }
		}

		public string StoryboardDocument
		{
			get { return this.StoryboardDocument_Field; }
			set { this.StoryboardDocument_Field = value; }
		}

		public string StoryboardOutput
		{
			get { return this.StoryboardOutput_Field; }
			set { this.StoryboardOutput_Field = value; }
		}
		
		public Boolean Verbose
		{
			get { return this.Verbose_Field; }
			set { this.Verbose_Field = value; }
		}

		public string StopAfterErrors
		{
			get { return this.StopAfterErrors_Field; }
			set { this.StopAfterErrors_Field = value; }
		}

		public Boolean LocalOnly
		{
			get { return this.LocalOnly_Field; }
			set { this.LocalOnly_Field = value; }
		}

		public Boolean BundleApplication
		{
			get { return this.BundleApplication_Field; }
			set { this.BundleApplication_Field = value; }
		}

		public string BundleAppName
		{
			get { return this.BundleAppName_Field; }
			set { this.BundleAppName_Field = value; }
		}

		public string IPAInputName
		{
			get { return this.IPAInputName_Field; }
			set { this.IPAInputName_Field = value; }
		}

		public string IPAOutputName
		{
			get { return this.IPAOutputName_Field; }
			set { this.IPAOutputName_Field = value; }
		}
		public string ProvisionFile
		{
			get { return this.ProvisionFile_Field; }
			set { this.ProvisionFile_Field = value; }
		}
		/// <summary>
		/// Matched case-sensitively. DeveloperID adds a codesign flag, and AppStore and Adhoc pick
		/// the ipa mode. Any other value, null included, gives ipa mode 0.
		/// </summary>
		public string BuildType
		{
			get { return this.BuildType_Field; }
			set { this.BuildType_Field = value; }
		}
		public string DeviceId
		{
			get { return this.DeviceId_Field; }
			set { this.DeviceId_Field = value; }
		}
		/// <summary>
		/// IPAOutputName is shared with BundleApplication, so the ipa path written by --ipa= is the
		/// same one --installipa= sends.
		/// </summary>
		public Boolean InstallIpa
		{
			get { return this.InstallIpa_Field; }
			set { this.InstallIpa_Field = value; }
		}

		public Boolean GetBundleApp
		{
			get { return this.GetBundleApp_Field; }
			set { this.GetBundleApp_Field = value; }
		}

		public string RemoteBundleDir
		{
			get { return this.RemoteBundleDir_Field; }
			set { this.RemoteBundleDir_Field = value; }
		}

		public string ProjectDir
		{
			get { return this.ProjectDir_Field; }
			set { this.ProjectDir_Field = value; }
		}

		/// <summary>
		/// May be rewritten by BeforeGetCommandLine into an absolute path joined onto ProjectDir,
		/// so reading it after the task ran can give a different value than was set.
		/// </summary>
		public string LocalBundleDir
		{
			get { return this.LocalBundleDir_Field; }
			set { this.LocalBundleDir_Field = value; }
		}
		public Boolean GeniOSUniversal
		{
			get { return this.GeniOSUniversal_Field; }
			set { this.GeniOSUniversal_Field = value; }
		}

		public string iOSArm64BinaryFile
		{
			get { return this.iOSArm64BinaryFile_Field; }
			set { this.iOSArm64BinaryFile_Field = value; }
		}

		public string iOSArmv7BinaryFile
		{
			get { return this.iOSArmv7BinaryFile_Field; }
			set { this.iOSArmv7BinaryFile_Field = value; }
		}

		public string UniversaliOSOutputPath
		{
			get { return this.UniversaliOSOutputPath_Field; }
			set { this.UniversaliOSOutputPath_Field = value; }
		}

		public Boolean AndroidDexCompile
		{
			get { return this.AndroidDexCompile_Field; }
			set { this.AndroidDexCompile_Field = value; }
		}
		public Boolean AndroidDexMerge
		{
			get { return this.AndroidDexMerge_Field; }
			set { this.AndroidDexMerge_Field = value; }
		}
		public string R8Location
		{
			get { return this.R8Location_Field; }
			set { this.R8Location_Field = value; }
		}
		public string JarFile
		{
			get { return this.JarFile_Field; }
			set { this.JarFile_Field = value; }
		}
		public string DexFile
		{
			get { return this.DexFile_Field; }
			set { this.DexFile_Field = value; }
		}
		public string MinApiLevel
		{
			get { return this.MinApiLevel_Field; }
			set { this.MinApiLevel_Field = value; }
		}
		public string ClasspathListFile
		{
			get { return this.ClasspathListFile_Field; }
			set { this.ClasspathListFile_Field = value; }
		}
		public string DexListFile
		{
			get { return this.DexListFile_Field; }
			set { this.DexListFile_Field = value; }
		}
		public Boolean AndroidApkGeneration
		{
			get { return this.AndroidApkGeneration_Field; }
			set { this.AndroidApkGeneration_Field = value; }
		}

		public string AaptLocation
		{
			get { return this.AaptLocation_Field; }
			set { this.AaptLocation_Field = value; }
		}

		public Boolean AndroidAabGeneration
		{
			get { return this.AndroidAabGeneration_Field; }
			set { this.AndroidAabGeneration_Field = value; }
		}

		public string JavaLocation
		{
			get { return this.JavaLocation_Field; }
			set { this.JavaLocation_Field = value; }
		}
		public string Aapt2Location
		{
			get { return this.Aapt2Location_Field; }
			set { this.Aapt2Location_Field = value; }
		}

		public string BundleToolLocation
		{
			get { return this.BundleToolLocation_Field; }
			set { this.BundleToolLocation_Field = value; }
		}

		public string JarSignerLocation
		{
			get { return this.JarSignerLocation_Field; }
			set { this.JarSignerLocation_Field = value; }
		}

		public string ApkSignerLocation
		{
			get { return this.ApkSignerLocation_Field; }
			set { this.ApkSignerLocation_Field = value; }
		}

		public string ZipAlignLocation
		{
			get { return this.ZipAlignLocation_Field; }
			set { this.ZipAlignLocation_Field = value; }
		}

		public string SrcDir
		{
			get { return this.SrcDir_Field; }
			set { this.SrcDir_Field = value; }
		}
		public string ResDir
		{
			get { return this.ResDir_Field; }
			set { this.ResDir_Field = value; }
		}
		public string AssetsDir
		{
			get { return this.AssetsDir_Field; }
			set { this.AssetsDir_Field = value; }
		}
		public string ClassesDir
		{
			get { return this.ClassesDir_Field; }
			set { this.ClassesDir_Field = value; }
		}
		public string Manifest
		{
			get { return this.Manifest_Field; }
			set { this.Manifest_Field = value; }
		}
		public string SDKApiPath
		{
			get { return this.SDKApiPath_Field; }
			set { this.SDKApiPath_Field = value; }
		}
		public string OutputPath
		{
			get { return this.OutputPath_Field; }
			set { this.OutputPath_Field = value; }
		}

		public Boolean AndroidJarSign
		{
			get { return this.AndroidJarSign_Field; }
			set { this.AndroidJarSign_Field = value; }
		}

		public Boolean AndroidApkSign
		{
			get { return this.AndroidApkSign_Field; }
			set { this.AndroidApkSign_Field = value; }
		}

		public Boolean AndroidZipAlign
		{
			get { return this.AndroidZipAlign_Field; }
			set { this.AndroidZipAlign_Field = value; }
		}

		public string UnsignedAPK
		{
			get { return this.UnsignedAPK_Field; }
			set { this.UnsignedAPK_Field = value; }
		}
		public string UnalignedAPK
		{
			get { return this.UnalignedAPK_Field; }
			set { this.UnalignedAPK_Field = value; }
		}
		public string AlignedAPK
		{
			get { return this.AlignedAPK_Field; }
			set { this.AlignedAPK_Field = value; }
		}
		public string SigAlg
		{
			get { return this.SigAlg_Field; }
			set { this.SigAlg_Field = value; }
		}
		public string DigestAlg
		{
			get { return this.DigestAlg_Field; }
			set { this.DigestAlg_Field = value; }
		}
		public string KeyStoreFile
		{
			get { return this.KeyStoreFile_Field; }
			set { this.KeyStoreFile_Field = value; }
		}
		public string KeyStorePass
		{
			get { return this.KeyStorePass_Field; }
			set { this.KeyStorePass_Field = value; }
		}
		public string AliasKey
		{
			get { return this.AliasKey_Field; }
			set { this.AliasKey_Field = value; }
		}
		public string AliasKeyPass
		{
			get { return this.AliasKeyPass_Field; }
			set { this.AliasKeyPass_Field = value; }
		}
		public string ValidDays
		{
			get { return this.ValidDays_Field; }
			set { this.ValidDays_Field = value; }
		}
		public string SizeAlign
		{
			get { return this.SizeAlign_Field; }
			set { this.SizeAlign_Field = value; }
		}

		public Boolean StripOutputFile
		{
			get { return this.StripOutputFile_Field; }
			set { this.StripOutputFile_Field = value; }
		}

		public string StripExePath
		{
			get { return this.StripExePath_Field; }
			set { this.StripExePath_Field = value; }
		}
		public string SourceOutputPath
		{
			get { return this.SourceOutputPath_Field; }
			set { this.SourceOutputPath_Field = value; }
		}
		public string DestOutputPath
		{
			get { return this.DestOutputPath_Field; }
			set { this.DestOutputPath_Field = value; }
		}

		public string MakeAppxToolLocation
		{
			get { return this.MakeAppxToolLocation_Field; }
			set { this.MakeAppxToolLocation_Field = value; }
		}

		public string SignToolLocation
		{
			get { return this.SignToolLocation_Field; }
			set { this.SignToolLocation_Field = value; }
		}

		public string UWPUnsignedAPPX
		{
			get { return this.UWPUnsignedAPPX_Field; }
			set { this.UWPUnsignedAPPX_Field = value; }
		}

		public Boolean UWPMakeAppx
		{
			get { return this.UWPMakeAppx_Field; }
			set { this.UWPMakeAppx_Field = value; }
		}

		public Boolean UWPSign
		{
			get { return this.UWPSign_Field; }
			set { this.UWPSign_Field = value; }
		}

		public string UWPMapFile
		{
			get { return this.UWPMapFile_Field; }
			set { this.UWPMapFile_Field = value; }
		}

		public string UWPCertificateFile
		{
			get { return this.UWPCertificateFile_Field; }
			set { this.UWPCertificateFile_Field = value; }
		}

		public string CertPassword
		{
			get { return this.CertPassword_Field; }
			set { this.CertPassword_Field = value; }
		}
		public string UWPTimeStampURL
		{
			get { return this.UWPTimeStampURL_Field; }
			set { this.UWPTimeStampURL_Field = value; }
		}
		/// <summary>
		/// Only affects the jarsign and apksign branches, adding a final 1 field to each.
		/// </summary>
		public Boolean DecryptAndroidPasswords
		{
			get { return decryptAndroidPasswords; }
			set { decryptAndroidPasswords = value; }
		}

		/// <summary>
		/// Splits keys on ';', then each pair on '=', and keeps only pairs that split into exactly
		/// two parts. A value that itself contains '=' is therefore skipped. The name match is
		/// case-sensitive, and a later duplicate overwrites an earlier one. For
		/// "a=1;CFBundleIdentifier=com.ex.app;b=2" and name CFBundleIdentifier the result is
		/// com.ex.app. A missing name, or null or empty keys, give the empty string.
		/// </summary>
		private static string GetKeyValue(string keys, string keyName)
		{
			string result = "";

			if (!string.IsNullOrEmpty(keys))
			{
				string[] keyArray = keys.Split(';');
				foreach (string keyPair in keyArray)
				{
					string[] keyValue = keyPair.Split('=');
					if (keyValue.Length == 2)
					{
						if (keyValue[0].Equals(keyName))
						{
							result = keyValue[1];
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only when the host object implements IPAClientHostObject and both PutLocalName and
		/// PutRemoteDir are non-null does it notify the host with an empty action. A false reply
		/// ends the task with false before base.Execute runs, so no command is built or started. In
		/// every other case the base runs unchanged.
		/// </summary>
		public override bool Execute()
		{
			if (this.HostObject != null)
			{
				if ((this.HostObject is IPAClientHostObject) && (this.PutLocalName != null) && (this.PutRemoteDir != null))
				{
					IPAClientHostObject hostObject = this.HostObject as IPAClientHostObject;
					if (!hostObject.NotifyIDEProgress(this.PutLocalName, this.PutRemoteDir,""))
					{
						return false;
					}
				}
			}
			return base.Execute();
		}

		/// <summary>
		/// Reports progress only. The host's bool result is ignored here, so unlike Execute this
		/// call cannot stop the task. Arguments go to NotifyIDEProgress as message, empty string,
		/// action.
		/// </summary>
		private void SendMessageToNotifyIDEProgress(String Action, String Message)
		{
			if (this.HostObject != null)
			{
				if (this.HostObject is IPAClientHostObject)
				{
					IPAClientHostObject hostObject = this.HostObject as IPAClientHostObject;
					hostObject.NotifyIDEProgress(Message, "", Action);
				}
			}
		}

		/// <summary>
		/// Branches are tested in order, and only the first whose flag and required values hold
		/// appends anything. The order is the priority: a non-empty PutLocalName wins over every
		/// other operation. If none matches, nothing is appended here. Arguments are comma-joined
		/// after the switch text, and skipped optional slots are kept as empty fields so later
		/// arguments stay at fixed positions.
		/// </summary>
		protected override void BeforeGetCommandLine(CommandLineBuilder b)
		{
			if ((this.PutLocalName != null) && (!this.PutLocalName.Equals(string.Empty)))
			{
				// upload file
				string strPutCommand;
				// The exact string "64" selects a recursive form: \**\*.* is appended to the local
				// name, the last field is fixed at 0, and PutRemoteName is ignored. Example: local
				// C:\out\App and remote dir scratch give C:\out\App\**\*.*,scratch,0.
				if (this.PutOperation != null && (PutOperation == "64"))
				{
					strPutCommand = PutLocalName + "\\**\\*.*,";
					if (this.PutRemoteDir != null)
					{
						strPutCommand = strPutCommand + this.PutRemoteDir;
					}
					strPutCommand = strPutCommand + ",0";
				}
				else
				{
					// The general form always has four fields,
					// local,remoteDir,operation,remoteName, with an empty field for each null.
					// Example: local a.so, no remote dir, operation 1 and remote name b.so give
					// a.so,,1,b.so.
					strPutCommand = this.PutLocalName + ',';
					if (this.PutRemoteDir != null)
					{
						strPutCommand = strPutCommand + this.PutRemoteDir;
					}
					strPutCommand = strPutCommand + ',';
					if (this.PutOperation != null)
					{
						strPutCommand = strPutCommand + this.PutOperation;
					}
					strPutCommand = strPutCommand + ',';
					if (this.PutRemoteName != null)
					{
						strPutCommand = strPutCommand + this.PutRemoteName;
					}
				}

				// The --keep text is added only when PutOverWrite is false.
				if (PutOverWrite)
				{
					b.AppendSwitchIfNotNull("-u8 --put=", strPutCommand);
				}
				else
				{
					b.AppendSwitchIfNotNull("-u8 --keep --put=", strPutCommand);
				}
			}
			else if ((this.AddEmbeddedMobileProvision == true) &&
					(this.ProvisionFile != null) && (!this.ProvisionFile.Equals(string.Empty)))
			{
				// add embedded.mobileprovision into bundle
				String AddEmbeddedMobileProvisionCommand = this.ProvisionFile + ',' + this.BundleAppName + ',' +
												this.EmbeddedMobileProvisionName;
				// Joins provision file, bundle name and embedded name as three fields. A null
				// BundleAppName or EmbeddedMobileProvisionName becomes an empty field, since
				// string concatenation treats null as empty.
				b.AppendSwitchIfNotNull("-u8 --Put=", AddEmbeddedMobileProvisionCommand);
			}
			else if ((this.SignApplication == true) &&
					(this.CodesignPath != null) && (!this.CodesignPath.Equals(string.Empty)))
			{
				// Certificate must be non-null here because Replace is called on it. It is wrapped
				// in single quotes with each inner quote doubled, so a'b becomes 'a''b'. A null
				// Entitlements leaves the third field empty.
				String SignAppCommand = this.CodesignPath + ',' + '\'' +this.Certificate.Replace("'", "''") + '\'' + ',' + this.Entitlements;
				// Only the exact BuildType DeveloperID adds the fourth field 1.
				if (this.BuildType == "DeveloperID")
				{
					SignAppCommand = SignAppCommand + ",1";
				}
				SendMessageToNotifyIDEProgress(ResourceStrings.strSigning, this.CodesignPath);
				b.AppendSwitchIfNotNull("-u8 --codesign=", SignAppCommand);
			}
			else if ((this.NotarizeApplication == true) &&
					(!string.IsNullOrEmpty(this.AppNotarizePath)) &&
					(!string.IsNullOrEmpty(this.KeysString)) &&
					(!string.IsNullOrEmpty(this.AppleID)) &&
					(!string.IsNullOrEmpty(this.AppSpecificPassword)))
			{
				// If KeysString lacks CFBundleIdentifier, the second field is empty but the
				// command is still sent.
				string bundleIdVal = GetKeyValue(this.KeysString, "CFBundleIdentifier");
				// TeamID is not checked by the condition, so a null value gives an empty fifth
				// field.
				String NotarizeAppCommand = this.AppNotarizePath + ',' +
											bundleIdVal + ',' +
											this.AppleID + ',' +
											this.AppSpecificPassword + ',' +
											this.TeamID;
				// Optional fields sit at fixed positions, each wrapped in single quotes: options
				// sixth, request-UUID file seventh, token file eighth. Example with only a token
				// file: the five base fields are followed by ,,,'tok', so the token is still the
				// eighth field.
				if (!string.IsNullOrEmpty(this.AdditionalNotarizeOptions))
				{
					NotarizeAppCommand = NotarizeAppCommand + ",'"+this.AdditionalNotarizeOptions+"'";
				}
				if (!string.IsNullOrEmpty(this.RequestUUIDFile))
				{
					// With no options, an empty sixth field is inserted first so the UUID file
					// lands in the seventh position.
					if(string.IsNullOrEmpty(this.AdditionalNotarizeOptions))
						NotarizeAppCommand += ",";
					NotarizeAppCommand = NotarizeAppCommand + ",'" + this.RequestUUIDFile + "'";
				}
				if (!string.IsNullOrEmpty(this.TokenFile))
				{
					// Without a UUID file the seventh slot, and without options the sixth slot
					// too, are filled with empty fields before the token.
					if(string.IsNullOrEmpty(this.RequestUUIDFile))
					{
						if(string.IsNullOrEmpty(this.AdditionalNotarizeOptions))
							NotarizeAppCommand += ",";
						NotarizeAppCommand += ",";
					}
					NotarizeAppCommand = NotarizeAppCommand + ",'" + this.TokenFile + "'";
				}
				SendMessageToNotifyIDEProgress(ResourceStrings.strNotarizing, this.AppNotarizePath);
				b.AppendSwitchIfNotNull("-u8 --notarizeapp=", NotarizeAppCommand);
			}

			else if ((this.GetNotarizationInfo == true) && 
					(!string.IsNullOrEmpty(this.RequestUUIDFile)) && 
					(!string.IsNullOrEmpty(this.AppleID)) && 
					(!string.IsNullOrEmpty(this.AppSpecificPassword)) &&
					(!string.IsNullOrEmpty(this.AppNotarizePath)))
			{
				// Nothing is appended when the file is missing or holds only whitespace. Its
				// trimmed text, not its path, becomes the first field.
				if (File.Exists(this.RequestUUIDFile))
				{
					string fileName = File.ReadAllText(this.RequestUUIDFile).Trim();
					if (!fileName.Equals(string.Empty))
					{
						String GetNInfoCommand = fileName + ',' +
												this.AppleID + ',' +
												this.AppSpecificPassword + ',' +
												this.TeamID;
						// The delay is the fifth field. When it is null and a token file is given,
						// an empty field is inserted so the quoted token stays sixth, as in
						// id,user,pw,team,,'tok'.
						if (this.NotarizationInfoDelay != null)
						{
							GetNInfoCommand = GetNInfoCommand + ',' + this.NotarizationInfoDelay;
						}
						if (!string.IsNullOrEmpty(this.TokenFile))
						{
							if (this.NotarizationInfoDelay == null)
							{
								GetNInfoCommand = GetNInfoCommand + ",";
							}
							GetNInfoCommand = GetNInfoCommand + ",'" + this.TokenFile + "'";
						}
						SendMessageToNotifyIDEProgress(ResourceStrings.strCheckingNotarization, this.AppNotarizePath);
						b.AppendSwitchIfNotNull("-u8 --notarizationinfo=", GetNInfoCommand);

					}
				}
			}
			else if ((this.StapleTicket == true) &&
				(!string.IsNullOrEmpty(this.AppNotarizePath)) &&
				(!string.IsNullOrEmpty(this.AppZipPath)))
			{
				// Sends only the app path and zip path, both required non-empty by the condition.
				String StapleTicketCommand = this.AppNotarizePath + ',' +
											this.AppZipPath;

				SendMessageToNotifyIDEProgress(ResourceStrings.strStaplingTicket, this.AppNotarizePath);
				b.AppendSwitchIfNotNull("-u8 --stapleapp=", StapleTicketCommand);
			}
			else if ((this.CompileAssetCatalog == true) &&
				  (!string.IsNullOrEmpty(this.AssetCatalogDocument)) &&
				  (!string.IsNullOrEmpty(this.AssetCatalogOutput)))
			{
				String CompileAssetCommand = this.AssetCatalogDocument + ',' + this.AssetCatalogOutput;
				// The progress message names the source document, not the output.
				SendMessageToNotifyIDEProgress(ResourceStrings.strCompilingAssetCatalog, this.AssetCatalogDocument);

				b.AppendSwitchIfNotNull("-u8 --assetcatalog=", CompileAssetCommand);
			}
			else if ((this.CompileStoryboard == true) &&
					(!string.IsNullOrEmpty(this.StoryboardDocument)) &&
					(!string.IsNullOrEmpty(this.StoryboardOutput)))
			{
				String CompileStoryboardCommand = this.StoryboardDocument + ',' + this.StoryboardOutput;
				SendMessageToNotifyIDEProgress(ResourceStrings.strCompilingStoryboard, this.StoryboardDocument);

				b.AppendSwitchIfNotNull("-u8 --storyboard=", CompileStoryboardCommand);
			}
			else if ((this.BundleApplication == true) &&
				(this.IPAInputName != null) && (!this.IPAInputName.Equals(string.Empty)) &&
				(this.IPAOutputName != null) && (!this.IPAOutputName.Equals(string.Empty)) &&
				(this.Certificate != null) && (!this.Certificate.Equals(string.Empty)) &&
				(this.ProvisionFile != null) && (!this.ProvisionFile.Equals(string.Empty)))
			{
				// Certificate is quoted with inner quotes doubled, as in the codesign branch,
				// while ProvisionFile is quoted as it stands. Example: in.app, out.ipa, cert a'b,
				// provision p.mobileprovision and BuildType Adhoc give
				// in.app,out.ipa,'a''b','p.mobileprovision',1.
				String BundleAppCommand = this.IPAInputName + ',' + this.IPAOutputName + ',' + '\'' + this.Certificate.Replace("'", "''") + '\'' + ',' + '\'' + this.ProvisionFile + '\'';
				// AppStore maps to 2, Adhoc to 1, and everything else to 0, using case-sensitive
				// comparisons.
				if (this.BuildType == "AppStore")
					BundleAppCommand = BundleAppCommand + ",2";
				else if (this.BuildType == "Adhoc")
					BundleAppCommand = BundleAppCommand + ",1";
				else
					BundleAppCommand = BundleAppCommand + ",0";
				SendMessageToNotifyIDEProgress(ResourceStrings.strPackaging, this.IPAOutputName);

				b.AppendSwitchIfNotNull("-u8 --ipa=", BundleAppCommand);
			}
			else if (this.GetBundleApp == true)
			{
				// A relative LocalBundleDir is made absolute against ProjectDir and written back
				// to the property, so both must be non-null here. Example: ProjectDir C:\proj and
				// LocalBundleDir bin\App give C:\proj\bin\App. When ProjectDir already ends with a
				// backslash, or the relative path starts with one, the two are concatenated
				// directly.
				Uri uriResult;
				Uri.TryCreate(this.LocalBundleDir, UriKind.RelativeOrAbsolute, out uriResult);
				if (!uriResult.IsAbsoluteUri)
				{
					if (this.ProjectDir.EndsWith(@"\") || this.LocalBundleDir.StartsWith(@"\"))
						this.LocalBundleDir = this.ProjectDir + this.LocalBundleDir;
					else
						this.LocalBundleDir = this.ProjectDir + '\\' + this.LocalBundleDir;
				}
				// RemoteBundleDir is not checked by the condition, so a null value gives an empty
				// first field.
				String GetBundleAppCommand = this.RemoteBundleDir + ',' + this.LocalBundleDir;
				SendMessageToNotifyIDEProgress(ResourceStrings.strCopyingIpa, this.LocalBundleDir);
				b.AppendSwitchIfNotNull("-u8 --get=", GetBundleAppCommand);
			}
			else if (this.InstallIpa == true
				    && this.IPAOutputName != null
				    && (! this.IPAOutputName.Equals(String.Empty))
                    && (this.DeviceId != null) && (!this.DeviceId.Equals(string.Empty)))
			{
				// This switch is written without the -u8 prefix that most other branches carry.
				String InstallIpaCommand = this.IPAOutputName + ',' + this.DeviceId;
				SendMessageToNotifyIDEProgress(ResourceStrings.strInstalling, this.IPAOutputName);
				b.AppendSwitchIfNotNull("--installipa=", InstallIpaCommand);
			}
			else if ((this.ProductBuild == true) &&
				(this.CodesignPath != null) && (!this.CodesignPath.Equals(string.Empty))  &&
				(this.InstallPath != null) && (!this.InstallPath.Equals(string.Empty))  &&
				(this.PackageName != null) && (!this.PackageName.Equals(string.Empty))  &&
				(this.Identity != null) && (!this.Identity.Equals(string.Empty)))
			{
				// Only Identity is wrapped in single quotes. Codesign path, install path and
				// package name go in as they stand.
				String ProductBuildCommand = this.CodesignPath + ',' + this.InstallPath + ',' + this.PackageName + ',' +
												'\'' + this.Identity + '\'';
				b.AppendSwitchIfNotNull("-u8 --productbuild=", ProductBuildCommand);
			}
			else if ((this.CleanRemoteDir == true) && (!this.CleanRemoteTempFile.Equals(string.Empty)))
			{
				// CleanRemoteTempFile must be non-null because Equals is called on it, and
				// PutRemoteDir is not checked. Example with PutRemoteDir scratch/MyApp.app and
				// temp file t: scratch/MyApp.app,t, then scratch/MyApp.app.dSYM,t, then
				// MyApp.launchscreen,t.
				String CleanDirAndDsym = PutRemoteDir + ',' + CleanRemoteTempFile;

				String CleanDsym = PutRemoteDir + ".dSYM" + ',' + CleanRemoteTempFile;

				// Only the file name without its extension is kept, so the directory part of
				// PutRemoteDir is dropped for the launch screen entry.
				String CleanLaunchScreen = Path.GetFileNameWithoutExtension(PutRemoteDir) + ".launchscreen" + ',' + CleanRemoteTempFile;

				// This first clean switch is always appended in this branch. The next two depend
				// on PlatformTarget, which must be non-null.
				b.AppendSwitchIfNotNull("-u8 --Clean=", CleanDirAndDsym);
				// The dSYM clean is skipped for Android, Android64 and Linux64, matched
				// case-insensitively. Every other target, iOSDevice64 included, gets it.
				if (!PlatformTarget.Equals("Android", System.StringComparison.OrdinalIgnoreCase) && !PlatformTarget.Equals("Android64", System.StringComparison.OrdinalIgnoreCase) && !PlatformTarget.Equals("Linux64", System.StringComparison.OrdinalIgnoreCase))
				{
					b.AppendSwitchIfNotNull("-u8 --Clean=", CleanDsym);
				}
				// Only iOSDevice64 also cleans the launch screen entry, so that target gets three
				// --Clean= switches in one command.
				if (PlatformTarget.Equals("iOSDevice64", System.StringComparison.OrdinalIgnoreCase))
				{
					b.AppendSwitchIfNotNull("-u8 --Clean=", CleanLaunchScreen);
				}
			}
			else if ((this.GeniOSUniversal == true) && 
				(!this.iOSArm64BinaryFile.Equals(string.Empty)) &&
				(!this.iOSArmv7BinaryFile.Equals(string.Empty)) &&
				(!this.UniversaliOSOutputPath.Equals(string.Empty)))
			{
				// The three paths must be non-null because Equals is called on each. The switch
				// has no -u8 prefix.
				String UniversaliOSCommand = this.iOSArm64BinaryFile + ',' +
											 this.iOSArmv7BinaryFile + ',' +
											 this.UniversaliOSOutputPath;
				SendMessageToNotifyIDEProgress(ResourceStrings.strGeneratingUBF, this.UniversaliOSOutputPath);

				b.AppendSwitchIfNotNull("--universal=", UniversaliOSCommand);
			}
			else if ((this.AndroidDexCompile == true) &&
					(!string.IsNullOrEmpty(this.JavaLocation)) &&
					(!string.IsNullOrEmpty(this.R8Location)) &&
                    (!string.IsNullOrEmpty(this.JarFile)) &&
					(!string.IsNullOrEmpty(this.DexFile)) &&
					(!string.IsNullOrEmpty(this.SDKApiPath)) &&
					(!string.IsNullOrEmpty(this.MinApiLevel)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strCompilingDex, this.JarFile);
				// Six fixed fields. The classpath list file is an optional seventh field, omitted
				// entirely when null or empty.
				String DexCompileCommand = this.JavaLocation + ',' +
							               this.R8Location + ',' +
							               this.JarFile + ',' +
							               this.DexFile + ',' +
							               this.SDKApiPath + ',' +
										   this.MinApiLevel;
				if (!String.IsNullOrEmpty(this.ClasspathListFile))
				{
					DexCompileCommand = DexCompileCommand + ',' + this.ClasspathListFile;
				}
				b.AppendSwitchIfNotNull("-u8 --dexcompile=", DexCompileCommand);
			}
			else if ((this.AndroidDexMerge == true) &&
					(!string.IsNullOrEmpty(this.JavaLocation)) &&
					(!string.IsNullOrEmpty(this.R8Location)) &&
                    (!string.IsNullOrEmpty(this.ClassesDir)) &&
                    (!string.IsNullOrEmpty(this.MinApiLevel)) &&
					(!string.IsNullOrEmpty(this.DexListFile)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strMergingDex, this.ClassesDir);
				// MinApiLevel is the fourth field here, unlike its sixth place in the dexcompile
				// command.
				String DexMergeCommand = this.JavaLocation + ',' +
										 this.R8Location + ',' +
										 this.ClassesDir + ',' +
                                         this.MinApiLevel + ',' +
										 this.DexListFile;

				b.AppendSwitchIfNotNull("-u8 --dexmerge=", DexMergeCommand);
			}
			else if ((this.StripOutputFile == true) &&
					(this.StripExePath != null) && (!this.StripExePath.Equals(string.Empty)) &&
					(this.SourceOutputPath != null) && (!this.SourceOutputPath.Equals(string.Empty)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strStrippingSymbol, this.SourceOutputPath);
				// The destination is an optional third field, omitted when null or empty.
				String StripSymbolCommand = this.StripExePath + ',' + this.SourceOutputPath;
				if ((this.DestOutputPath != null) && (!this.DestOutputPath.Equals(string.Empty)))
				{
					StripSymbolCommand = StripSymbolCommand + ',' + this.DestOutputPath;
				}
				b.AppendSwitchIfNotNull("-u8 --stripdebug=", StripSymbolCommand);
			}
			else if ((this.AndroidApkGeneration == true) &&
					(this.AaptLocation != null) && (!this.AaptLocation.Equals(string.Empty)) &&
					(this.SrcDir != null) && (!this.SrcDir.Equals(string.Empty)) &&
					(this.ResDir != null) && (!this.ResDir.Equals(string.Empty)) &&
					(this.AssetsDir != null) && (!this.AssetsDir.Equals(string.Empty)) &&
					(this.ClassesDir != null) && (!this.ClassesDir.Equals(string.Empty)) &&
					(this.Manifest != null) && (!this.Manifest.Equals(string.Empty)) &&
					(this.SDKApiPath != null) && (!this.SDKApiPath.Equals(string.Empty)) &&
					(this.OutputPath != null) && (!this.OutputPath.Equals(string.Empty)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strPackaging, this.OutputPath);
				// Field order is aapt, source, classes, res, assets, manifest, SDK path, output.
				// ClassesDir comes before ResDir here, although the condition checks them the
				// other way round.
				String ApkPackageCommand = this.AaptLocation + ',' +
											this.SrcDir + ',' +
											this.ClassesDir + ',' +
											this.ResDir + ',' +
											this.AssetsDir + ',' +
											this.Manifest + ',' +
											this.SDKApiPath + ',' +
											this.OutputPath;

				b.AppendSwitchIfNotNull("-u8 --aaptpackage=", ApkPackageCommand);
			}
			else if ((this.AndroidAabGeneration == true) &&
					(this.JavaLocation != null) && (!this.JavaLocation.Equals(string.Empty)) &&
					(this.Aapt2Location != null) && (!this.Aapt2Location.Equals(string.Empty)) &&
					(this.BundleToolLocation != null) && (!this.BundleToolLocation.Equals(string.Empty)) &&
					(this.SrcDir != null) && (!this.SrcDir.Equals(string.Empty)) &&
					(this.ResDir != null) && (!this.ResDir.Equals(string.Empty)) &&
					(this.AssetsDir != null) && (!this.AssetsDir.Equals(string.Empty)) &&
					(this.ClassesDir != null) && (!this.ClassesDir.Equals(string.Empty)) &&
					(this.Manifest != null) && (!this.Manifest.Equals(string.Empty)) &&
					(this.SDKApiPath != null) && (!this.SDKApiPath.Equals(string.Empty)) &&
					(this.OutputPath != null) && (!this.OutputPath.Equals(string.Empty)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strPackaging, this.OutputPath);
				// Same layout as aaptpackage, with the Java and bundletool paths in front. When
				// AndroidApkGeneration and AndroidAabGeneration are both set and all values are
				// present, only the APK command is built, because that branch comes first.
				String AabPackageCommand = this.JavaLocation + ',' +
											this.Aapt2Location + ',' +
											this.BundleToolLocation + ',' +
											this.SrcDir + ',' +
											this.ClassesDir + ',' +
											this.ResDir + ',' +
											this.AssetsDir + ',' +
											this.Manifest + ',' +
											this.SDKApiPath + ',' +
											this.OutputPath;

				b.AppendSwitchIfNotNull("-u8 --appbundle=", AabPackageCommand);
			}
			else if ((this.AndroidJarSign == true) &&
					(!string.IsNullOrEmpty(this.JarSignerLocation)) &&
					(!string.IsNullOrEmpty(this.UnsignedAPK)) &&
					(!string.IsNullOrEmpty(this.SigAlg)) &&
					(!string.IsNullOrEmpty(this.DigestAlg)) &&
					(!string.IsNullOrEmpty(this.KeyStoreFile)) &&
					(!string.IsNullOrEmpty(this.KeyStorePass)) &&
					(!string.IsNullOrEmpty(this.AliasKey)) &&
					(!string.IsNullOrEmpty(this.AliasKeyPass)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strSigning, this.UnsignedAPK);
				// The key alias comes before the keystore, and the two passwords are the last
				// fields before the optional decrypt flag.
				String JarSignCommand = this.JarSignerLocation + ',' +
										this.UnsignedAPK + ',' +
										this.AliasKey + ',' +
										this.KeyStoreFile + ',' +
										this.SigAlg + ',' +
										this.DigestAlg + ',' +
										this.KeyStorePass + ',' +
										this.AliasKeyPass;
				// Appends ,1 only when DecryptAndroidPasswords is true. Otherwise the field is
				// left out rather than sent as 0.
				if (this.DecryptAndroidPasswords)
				{
					JarSignCommand += ",1";
				}
				b.AppendSwitchIfNotNull("-u8 --jarsign=", JarSignCommand);
			}
			else if ((this.AndroidApkSign == true) &&
					(!string.IsNullOrEmpty(this.JavaLocation)) &&
					(!string.IsNullOrEmpty(this.ApkSignerLocation)) &&
					(!string.IsNullOrEmpty(this.UnsignedAPK)) &&
					(!string.IsNullOrEmpty(this.KeyStoreFile)) &&
					(!string.IsNullOrEmpty(this.KeyStorePass)) &&
					(!string.IsNullOrEmpty(this.AliasKey)) &&
					(!string.IsNullOrEmpty(this.AliasKeyPass)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strSigning, this.UnsignedAPK);
				// Unlike jarsign, no signature or digest algorithm is sent. DigestAlg is shared
				// with the UWP signing branch instead.
				String ApkSignCommand = this.JavaLocation + ',' +
										this.ApkSignerLocation + ',' +
										this.UnsignedAPK + ',' +
										this.AliasKey + ',' +
										this.KeyStoreFile + ',' +
										this.KeyStorePass + ',' +
										this.AliasKeyPass;
				if (this.DecryptAndroidPasswords)
				{
					ApkSignCommand += ",1";
				}
				b.AppendSwitchIfNotNull("-u8 --apksign=", ApkSignCommand);
			}
			else if ((this.AndroidZipAlign == true) &&
					(!string.IsNullOrEmpty(this.ZipAlignLocation)) &&
					(!string.IsNullOrEmpty(this.UnalignedAPK)) &&
					(!string.IsNullOrEmpty(this.AlignedAPK)) &&
					(!string.IsNullOrEmpty(this.SizeAlign)))
			{
				
				SendMessageToNotifyIDEProgress(ResourceStrings.strAligning, this.AlignedAPK);
				// SizeAlign is passed as text, with no numeric check here.
				String ZipAlignCommand = this.ZipAlignLocation + ',' +
										this.UnalignedAPK + ',' +
										this.AlignedAPK + ',' +
										this.SizeAlign;
				b.AppendSwitchIfNotNull("-u8 --zipalign=", ZipAlignCommand);
			}
			//UWP custom commands
			else if ((this.UWPMakeAppx == true) &&
					(!string.IsNullOrEmpty(this.MakeAppxToolLocation)) &&
					(!string.IsNullOrEmpty(this.UWPUnsignedAPPX)) &&
					(!string.IsNullOrEmpty(this.UWPMapFile)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strPackaging, this.UWPUnsignedAPPX);
				// Three fields: tool location, output package and map file.
				String UWPPackagingCommand = this.MakeAppxToolLocation + ',' +
											this.UWPUnsignedAPPX + ',' +
											this.UWPMapFile;

				b.AppendSwitchIfNotNull("-u8 --uwppackaging=", UWPPackagingCommand);
			}
			else if ((this.UWPSign == true) &&
					(!string.IsNullOrEmpty(this.SignToolLocation)) &&
					(!string.IsNullOrEmpty(this.UWPUnsignedAPPX)) &&
					(!string.IsNullOrEmpty(this.UWPCertificateFile)) &&
					(!string.IsNullOrEmpty(this.DigestAlg)))
			{
				SendMessageToNotifyIDEProgress(ResourceStrings.strSigning, this.UWPUnsignedAPPX);
				// CertPassword is not required by the condition and becomes an empty fourth field
				// when null. The time-stamp URL is an optional sixth field.
				String UWPSignCommand = this.SignToolLocation + ',' +
										this.UWPUnsignedAPPX + ',' +
										this.UWPCertificateFile + ',' +
										this.CertPassword + ',' +
										this.DigestAlg;
				if(!string.IsNullOrEmpty(this.UWPTimeStampURL))
				{
					UWPSignCommand = UWPSignCommand + "," + this.UWPTimeStampURL;
				}
				b.AppendSwitchIfNotNull("-u8 --uwpsigning=", UWPSignCommand);
			}
		}
		
		/// <summary>
		/// Both tool output streams are decoded as UTF-8.
		/// </summary>
		protected override Encoding StandardErrorEncoding  { get { return Encoding.UTF8; } }
		protected override Encoding StandardOutputEncoding { get { return Encoding.UTF8; } }

		/// <summary>
		/// Override ToolName so SubTools will have paclient.exe message outputs
		/// </summary>
		protected override string ToolName
		{
			// Returns the static TaskName, so changing that field changes the tool name for every
			// instance.
			get { return TaskName; }
		}

		/// <summary>
		/// Override DisplayName to map from platform to a particular Tool name
		/// </summary>
		protected override string DisplayName
		{
			get
			{
				// platformEnum and platformDisplayMap are not declared here, so they are
				// inherited. A platform with no map entry falls back to TaskName.
				if (platformDisplayMap.ContainsKey(platformEnum))
				{
					return platformDisplayMap[platformEnum];
				}
				else
				{
					return TaskName;
				}
			}
		}

		/// <summary>
		/// Override GenerateFullPathToTool to hard-code path to paclient.exe
		/// </summary>
		protected override string GenerateFullPathToTool()
		{
			// %QUAVABEX% must be defined in the environment. If it is not, ExpandEnvironmentVariables
			// leaves the text as it is, and the path will not resolve.
			return	Environment.ExpandEnvironmentVariables("%QUAVABEX%\\bin\\" + "paclient.exe");
		}

		/// <summary>
		/// Accessor for the inputProperties field. A wrapper for the
		/// GetInputsOverride method so the base class generic code doesn't
		/// need to know about derived tasks.
		/// </summary>
		protected override ITaskItem[] GetInputs()
		{
			// Computed once and cached in inputProperties, so later calls return the same array
			// even if ProfileName changes afterwards.
			if (inputProperties == null)
			{
				inputProperties = GetInputsOverride();
				// A null from GetInputsOverride means no custom inputs were supplied, so the
				// ProfileName items are used instead.
				if (inputProperties == null)
				{
					List<ITaskItem> items = new List<ITaskItem>();

					// A null ProfileName yields an empty array rather than null, so the cache is
					// still filled and not recomputed on later calls.
					if (this.ProfileName != null)
					{
						foreach (ITaskItem item in this.ProfileName)
						{
							items.Add(item);
						}
					}

					inputProperties = items.ToArray();
				}
			}
			return inputProperties;
		}
	}
}
