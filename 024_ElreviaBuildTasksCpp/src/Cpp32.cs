/*
 * Configures and launches a platform-specific C++ preprocessor executable as an MSBuild tool task.
 * A build project sets the many public properties, each a plain read and write of a private field
 * whose initializer supplies its default. GenerateFullPathToTool picks the executable from
 * PlatformTarget. GetInputs builds the item list from Preprocess on its first call and returns the
 * same array afterwards. AddOptionString writes the sysroot, base-class, debug, inlining and
 * precompiled-header switches, then any user-supplied text. UTF8Output switches both output
 * streams to UTF-8 decoding, and ToolName and DisplayName both fall back to the static TaskName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;


using Elrevia.Build.Tasks.Shared;
using Elrevia.Build.Tasks.Common;
using Elrevia.Build.Tasks.Delphi;

namespace Elrevia.Build.Tasks.Cpp
{
    /// <summary>
    /// CPP32
    /// </summary>
    public class CPP32 : CommandLineTask
    {
        #region Fields

        ///  Name of task.  Used to find metadata xml file.
        public static string TaskName = "cpp32";
        ///  Location of metadata xml file.
        public static string MetadataLocation = "cpp32task.xml";

        /// <summary>
        /// Holds the items from the required Preprocess property. GetInputs copies them into its
        /// input list only when the base override supplies no list of its own.
        /// </summary>
        private ITaskItem[] _Preprocess;
        /// <summary>
        /// Backs the [Output] OutputFile property, so whatever array this field holds when the task
        /// finishes is what the calling project reads back.
        /// </summary>
        private ITaskItem[] _OutputFile;
        /// <summary>
        /// The define, internal-define and undefine lists are single raw strings with no
        /// initializer, so they start as null and are stored exactly as given, with no splitting or
        /// checking in this class.
        /// </summary>
        private string _Defines;
        private string _InternalDefines;
        private string _Undefines;
        private string _TargetOutputDir;
        private string _OutputDir;
        /// <summary>
        /// Null by default, which makes AddOptionString leave out the --sysroot= switch entirely.
        /// </summary>
        private string _SysRoot;
        private string _IncludePath;
        private string _SysIncludePath;
        private string _FrameworkRoot;
        /// <summary>
        /// Defaults to the literal text Unspecified rather than null, so a project that never sets
        /// it still exposes a non-null value through the property.
        /// </summary>
        private string _WindowsVersionDefines = "Unspecified";
        private bool _DebugLineNumbers;
        /// <summary>
        /// _SourceDebuggingOn defaults to false and _InlineFunctionExpansion to true.
        /// AddOptionString reads both fields directly, so an untouched task gets -v- followed by
        /// -vi.
        /// </summary>
        private bool _SourceDebuggingOn;
        private bool _InlineFunctionExpansion = true;
        private bool _CodeView4DebugInfo;
        private bool _AllCodeguardOptions;
        private bool _MonitorInlinePtrAccess;
        private bool _MonitorGlobalAndStackData;
        private bool _MonitorThis;
        /// <summary>
        /// Like the other string options below, this default of None is plain text with no enum or
        /// range check. Any value a project passes replaces it unchanged.
        /// </summary>
        private string _CodeguardDebugLevel = "None";
        private bool _SuppressBanner;
        private bool _ExtendedErrorInfo;
        private bool _IntegerSizedEnums = true;
        private bool _IntegerTypeEnums;
        private bool _StackFrames;
        private bool _CPPCompileAlways;
        /// <summary>
        /// Numeric-looking settings such as this one, the two batch limits and MaxIdentifierLength
        /// are kept as strings. A value like 3 or 255 is never parsed in this class, and a
        /// non-numeric value is accepted just as readily.
        /// </summary>
        private string _InstructionSet = "3";
        private string _DataAlignment = "QWord";
        private string _CallingConvention = "C";
        private string _UseRegisterVariables = "Always";
        private string _LanguageCompliance = "Elrevia";
        private bool _EnableBatchCompilation;
        /// <summary>
        /// The warning limit starts at 255 and the error limit at 1. _StopBatchAfterFirstError is a
        /// separate bool and does not change either string.
        /// </summary>
        private string _StopBatchAfterWarnings = "255";
        private string _StopBatchAfterErrors = "1";
        private bool _StopBatchAfterFirstError;
        private bool _NoLink;
        /// <summary>
        /// _AutoDepCheck starts true while _NoAutodependency starts false. Neither setter updates
        /// the other, so a project can set both to true.
        /// </summary>
        private bool _AutoDepCheck = true;
        private string _VirtualTables = "Smart";
        private string _TemplateGeneration = "Default";
        private string _MemberPtrKind = "Default";
        private bool _HonorMemPtrPrecision;
        private bool _EnableRTTI = true;
        private bool _EnableExceptionHandling = true;
        private bool _DestructorCleanup = true;
        private bool _GlobalDestructorCount;
        private bool _NoDllOrMTDestructorCleanup;
        private bool _FastExceptionPrologs;
        private bool _ExceptionLocationInfo;
        private bool _SlowExceptionEpilogues;
        private bool _HideExceptionVars;
        private bool _MergeDuplicateStrings;
        private bool _StringsInReadOnlyDataSeg;
        private bool _StringsInWriteableDataSeg;
        private bool _FastFloatingPoint = true;
        private bool _CorrectFDIVFlaw;
        private bool _QuietFloatingPoint = true;
        private bool _NestedComments;
        private string _MaxIdentifierLength = "250";
        private bool _AsmToObj;
        private string _Assembler;
        private string _AssemblerOptions;
        private bool _CompileToAssembly;
        private string _CompileToAssemblyOutputFilename;
        /// <summary>
        /// Raw text that AddOptionString appends last and without quoting. It may carry several
        /// switches separated by spaces, and null adds nothing.
        /// </summary>
        private string _UserSuppliedOptions;
        private string _EnableCodePaging;
        private string _ExecutionCharacterSet;
        private bool _DefaultCharUnsigned;
        private string _SaveMem = "";
        private bool _GenerateConsoleApp;
        private bool _GenerateDLL;
        private bool _GenerateMultithreaded;
        private bool _GenerateUnicode;
        private bool _GenerateWindowsApp;
        private bool _GlobalFuncsInOwnSegment = true;
        private bool _DontMangleCCInSymbolNames;
        private bool _MSHeaderSearchAlgorithm = true;
        private bool _BackwardCompatibility;
        private bool _AllowNonConstCalls;
        private bool _OldOverloadRules;
        private bool _NonConstRefBinding;
        private bool _StringLiteralsNonConst;
        private bool _OldUsingRules;
        private bool _OldRefTypes;
        private bool _OldTernaryOperators;
        private bool _OldForStatementScoping;
        private bool _DisableDigraphScanner;
        private bool _DOSHeaderSearchAlgorithm;
        private bool _NewOperatorNames;
        private bool _AllCompatibilityFlags;
        private bool _ReverseOrderForMultiCharConst;
        private bool _NativeCodeForMultiByte;
        private bool _VCCompatibility;
        private bool _OldElreviaClassLayout;
        private bool _OldStyleVirdef;
        private bool _OldStyleClassArgs;
        private bool _OldStyleTemplateSpec;
        private bool _ExplicitSpecializationAsMemberFunc;
        private bool _ConstructorDisplacements;
        private bool _PushThisFirst;
        private bool _VTablePtrAtFront;
        private bool _SlowVirtualBasePtrs;
        private bool _ZeroLengthEmptyMemberFuncs;
        private bool _ZeroLengthEmptyBaseClass;
        private string _PCHName;
        private string _PCHInject;
        private bool _PreventPCHInjection;
        /// <summary>
        /// The default GenerateAndUse sends AddOptionString into the branch that chooses between -H
        /// and -Hu. Values are matched exactly and case-sensitively there.
        /// </summary>
        private string _PCHUsage = "GenerateAndUse";
        private bool _PCHWithExternalTypeFiles = true;
        private string _IncludeContentsOfHeaders;
        private bool _PCHCache;
        private string _StopPCHAfter;
        private string _ReplaceHeaderName;
        private bool _SmartPCHCache = true;
        /// <summary>
        /// Read by both encoding overrides. False leaves stream decoding to the base class.
        /// </summary>
        private bool _UTF8Output;
        private string _OutputFilename;
        private bool _NoAutodependency;
        private bool _IgnoreSystemHeaders;
        private bool _UnderscoreSymbolNames = true;
        private bool _DontUnderscoreExportedSymbolNames;
        private bool _OutputBrowserInfo;
        private bool _WarningIsError;
        private bool _AllWarnings;
        private bool _DisableWarnings;
        /// <summary>
        /// Of AllWarnings, DisableWarnings and SelectedWarnings, only SelectedWarnings starts as
        /// true. The three are independent fields, so nothing here stops a project from setting
        /// more than one.
        /// </summary>
        private bool _SelectedWarnings = true;
        /// <summary>
        /// Each w-prefixed flag below gets its own default, true or false, right here. Each one
        /// backs a same-named public property whose getter and setter do nothing but read and write
        /// it.
        /// </summary>
        private bool _wamb = false;
        private bool _wamp = false;
        private bool _wasc = true;
        private bool _wasm = false;
        private bool _waus = true;
        private bool _wbbf = false;
        private bool _wbei = true;
        private bool _wbig = true;
        private bool _wccc = true;
        private bool _wcln = false;
        private bool _wcom = true;
        private bool _wcpt = true;
        private bool _wcsu = true;
        private bool _wdef = false;
        private bool _wdig = true;
        private bool _wdpu = true;
        private bool _wdsz = true;
        private bool _wdup = true;
        private bool _weas = true;
        private bool _weff = true;
        private bool _wext = true;
        private bool _whch = true;
        private bool _whid = true;
        private bool _wias = true;
        private bool _wibc = true;
        private bool _will = true;
        private bool _winl = false;
        private bool _wlin = true;
        private bool _wlvc = true;
        private bool _wmpc = true;
        private bool _wmpd = true;
        private bool _wmsg = true;
        private bool _wnak = false;
        private bool _wncf = true;
        private bool _wnci = true;
        private bool _wncl = true;
        private bool _wnfd = true;
        private bool _wngu = true;
        private bool _wnin = true;
        private bool _wnma = true;
        private bool _wnmu = true;
        private bool _wnod = false;
        private bool _wnop = true;
        private bool _wnsf = true;
        private bool _wnst = true;
        private bool _wntd = true;
        private bool _wnto = true;
        private bool _wnvf = true;
        private bool _wobi = true;
        private bool _wobs = true;
        private bool _wofp = true;
        private bool _wosh = true;
        private bool _wovf = true;
        private bool _wpar = true;
        private bool _wpch = true;
        private bool _wpck = true;
        private bool _wpia = true;
        private bool _wpin = false;
        private bool _wpow = true;
        private bool _wpre = true;
        private bool _wpro = true;
        private bool _wrch = true;
        private bool _wret = true;
        private bool _wrng = true;
        private bool _wrpt = true;
        private bool _wrvl = true;
        private bool _wsig = false;
        private bool _wspa = true;
        private bool _wstu = false;
        private bool _wstv = false;
        private bool _wsus = true;
        private bool _wtai = true;
        private bool _wtes = true;
        private bool _wthr = true;
        private bool _wucp = false;
        private bool _wuse = false;
        private bool _wvoi = true;
        private bool _wzdi = true;
        private bool _wnpp = true;
        private bool _wprc = false;
        private bool _wifr = true;
        private bool _wali = true;
        private bool _wstl = false;
        private bool _wcod = true;
        private bool _wpcm = true;
        private bool _wmes = true;
        private bool _wmcs = true;
        private bool _wonr = true;
        private bool _wmcc = true;
        private bool _wpsb = true;
        private bool _watr = true;
        private bool _wexc = false;
        private bool _wimp = false;
        private bool _wptl = true;
        private bool _wmls = true;
        private bool _wmnc = true;
        private bool _wntn = false;
        private bool _wcni = true;
        private bool _wpad = false;
        private bool _wdat = true;
        private bool _wdpr = true;
        private bool _wdex = true;
        private bool _wiex = true;
        private bool _wucn = true;
        private bool _winc = true;
        private bool _wrlo = true;
        private bool _wiip = true;
        private bool _wmal = true;
        private bool _wbex = true;
        private bool _wiac = false;
        private bool _wmtx = true;
        private bool _wpnf = true;
        private bool _wnrm = true;
        private bool _weoi = true;
        private bool _wbcx = false;
        private bool _wdlx = true;
        private bool _wdim = true;
        private bool _wdgu = true;
        private bool _wdiu = true;
        private bool _wdin = true;
        private bool _wind = true;
        private bool _wsmx = true;
        private bool _wadt = true;
        private bool _wpun = false;
        private bool _witl = true;
        private bool _wtlb = true;
        private bool _wpns = true;
        private bool _wdns = true;
        /// <summary>
        /// None of the optimization fields has an initializer, so they all start false,
        /// DisableOptimizations included.
        /// </summary>
        private bool _OptimizeForSize;
        private bool _DisableOptimizations;
        private bool _OptimizeForSpeed;
        private bool _OptimizeMaximum;
        private bool _SelectedOptimizations;
        private bool _OptimizeJumps;
        private bool _PentiumInstructionScheduling;
        private bool _EliminateDeadStore;
        private bool _EliminateDuplicateExpressions;
        private bool _ExpandIntrinsics;
        private bool _LoopInductionReduction;
        private bool _OptimizeVariables;
        #endregion Fields
        #region ToolTask methods
        /// <summary>
        /// Returning UseAlternateToolToExecute tells MSBuild's ToolTask not to hand the work to a
        /// host object. The task therefore goes on to run the executable named by
        /// GenerateFullPathToTool with the generated command line.
        /// </summary>
        protected override HostObjectInitializationStatus InitializeHostObject()
        {
            return HostObjectInitializationStatus.UseAlternateToolToExecute;
        }

        /// <summary>
        /// Writes switches in a fixed order: --sysroot=, then whatever the base class adds, then -v
        /// or -v-, then -vi or -vi-, then the precompiled-header switches, and last
        /// UserSuppliedOptions. Example with all defaults and PCHName set to app.pch: no sysroot
        /// switch, the base switches, -v-, -vi, -H=app.pch, then -H or -Hu depending on
        /// Kibitzing().
        /// </summary>
        protected override void AddOptionString(CommandLineBuilder b)
        {
            // Called before base.AddOptionString so the sysroot switch comes ahead of every other
            // option. The value follows the equals sign directly, and only a null SysRoot skips
            // the switch; an empty string does not.
            b.AppendSwitchIfNotNull("--sysroot=", SysRoot);
            // Inserts the base-class options between the sysroot switch and the switches this
            // class controls. Moving this call changes where those options sit on the command
            // line.
            base.AddOptionString(b);
            // Both states emit a switch, so the tool always gets an explicit setting: true gives
            // -v and false gives -v-.
            b.AppendSwitch(_SourceDebuggingOn ? "-v" : "-v-");
            // Follows the same pattern as the debug switch. With the default of true this emits
            // -vi, and setting the property to false emits -vi-.
            b.AppendSwitch(_InlineFunctionExpansion ? "-vi" : "-vi-");
            // PCH stuff
            if (PCHUsage != "None")
            {
                // Any PCHUsage other than exactly None reaches this point, and -H= is added
                // whenever PCHName is non-null, whichever mode follows. With PCHUsage set to
                // lowercase none, the None test does not match, so -H= is still added, and neither
                // mode branch below matches, so no -H or -Hu follows.
                b.AppendSwitchIfNotNull("-H=", PCHName);
                // GenerateAndUse, the default, gives -H when Kibitzing() returns false and -Hu
                // when it returns true. UseDontGenerate always gives -Hu, and any other value adds
                // no mode switch.
                if (PCHUsage.Equals("GenerateAndUse"))
                {
                    // Kibitzing() is called only on this path, that is, only when PCHUsage is
                    // exactly GenerateAndUse.
                    if (!Kibitzing())
                        b.AppendSwitch("-H");
                    else
                        b.AppendSwitch(@"-Hu");
                }
                else if (PCHUsage.Equals("UseDontGenerate"))
                {
                    b.AppendSwitch("-Hu");
                }
            }
            // Appended last and unquoted, so a string such as -DX -DY reaches the tool as two
            // separate arguments. The empty switch name means the text is written on its own with
            // nothing in front of it.
            b.AppendSwitchUnquotedIfNotNull("", UserSuppliedOptions);
        }

        /// <summary>
        /// UTF8Output decides how the tool's standard error is decoded. The standard output
        /// override below reads the same flag, so both streams always use the same encoding.
        /// </summary>
        protected override Encoding StandardErrorEncoding
        {
            get
            {
                // True returns UTF-8. False defers to the base class, whose encoding then applies
                // to any non-ASCII text the tool writes.
                if (UTF8Output)
                    return Encoding.UTF8;
                return base.StandardErrorEncoding;
            }
        }

        protected override Encoding StandardOutputEncoding
        {
            get
            {
                if (UTF8Output)
                    return Encoding.UTF8;
                return base.StandardOutputEncoding;
            }
        }

        /// <summary>
        /// Returns the static TaskName, which is a public, writable field, so reassigning it
        /// changes the tool name for every instance.
        /// </summary>
        protected override string ToolName
        {
            get { return CPP32.TaskName; }
        }

        /// <summary>
        /// Uses the display name registered for the current platformEnum when platformDisplayMap
        /// has one, and otherwise falls back to TaskName. The key is looked up twice, once to test
        /// it and once to read it.
        /// </summary>
        protected override string DisplayName
        {
            get
            {
                if (platformDisplayMap.ContainsKey(platformEnum))
                    return platformDisplayMap[platformEnum];
                return CPP32.TaskName;
            }
        }

        /// <summary>
        /// Maps PlatformTarget to a preprocessor executable under %QUAVABEX%\bin. The match is exact and
        /// case-sensitive, e.g. "win32" is not accepted.
        /// </summary>
        protected override string GenerateFullPathToTool()
        {

            // Each branch compares PlatformTarget with ==, so a null PlatformTarget matches none
            // of them and ends at the throw below.
            if (PlatformTarget == "Win32")
            {
                // If QUAVABEX is not set, ExpandEnvironmentVariables leaves "%QUAVABEX%" in the path
                // unchanged, and the launch then fails on a path that does not exist.
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\cpp32.exe");
            }
            else if (PlatformTarget == "OSX32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\cpposx.exe");
            }
            else if (PlatformTarget == "Win64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\cpp64.exe");
            }
            else if (PlatformTarget == "Android")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\cppaarm.exe");
            }
            else if (PlatformTarget == "Android64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\cppaarm64.exe");
            }
            else if (PlatformTarget == "iOSDevice32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\cppiosarm32.exe");
            }
            else if (PlatformTarget == "iOSDevice64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\cppiosarm64.exe");
            }
            else if (PlatformTarget == "iOSSimulator")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\To_Be_Determined.exe");
            }
            else if (PlatformTarget == "Linux64")
            {
                // Every target uses the same %QUAVABEX%\bin folder and differs only in the
                // executable name. Supporting another platform means adding a branch above the
                // throw.
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\cpplinux64.exe");
            }

            // Reached for any PlatformTarget not matched above. It throws a plain Exception rather
            // than a more specific type, and a null target yields the message with nothing after
            // the colon.
            throw new Exception("Platform not supported:" + PlatformTarget);
        }

        /// <summary>
        /// Computes the task's input items once and keeps them in inputProperties. Within this
        /// method, later calls return that same array without reading Preprocess again.
        /// </summary>
        protected override ITaskItem[] GetInputs()
        {
            // Null here means the inputs have not been computed yet. Any non-null array, even an
            // empty one, is reused as is.
            if (inputProperties == null)
            {
                // A non-null result from the override takes precedence, and in that case
                // Preprocess is never read.
                inputProperties = GetInputsOverride();
                if (inputProperties == null)
                {
                    // Fallback that copies Preprocess item by item into a new list. The resulting
                    // array is separate from the Preprocess array, but it refers to the same item
                    // objects.
                    List<ITaskItem> l = new List<ITaskItem>();
                    // A null Preprocess gives an empty array rather than null, so the cache test
                    // above treats later calls as already computed.
                    if (this.Preprocess != null)
                        foreach (ITaskItem i in this.Preprocess)
                            l.Add(i);
                    // Stored before returning, so even a zero-length result is cached and the list
                    // is built only once.
                    inputProperties = l.ToArray();
                }
            }
            return inputProperties;
        }
#endregion ToolTask methods

#region Properties

        /// <summary>
        /// [Required] makes MSBuild report an error before the task runs if the project leaves this
        /// parameter unset. The setter stores the array reference without copying it.
        /// </summary>
        [Required]
        public ITaskItem[] Preprocess
        {
            get { return this._Preprocess; }
            set { this._Preprocess = value; }
        }


        /// <summary>
        ///   Output file.
        /// </summary>
        [Output]
        public ITaskItem[] OutputFile
        {
            // The getter returns the stored array itself, not a copy, so element changes made
            // through it also show in the field.
            get { return this._OutputFile; }
            set { this._OutputFile = value; }
        }

        /// <summary>
        /// Compiler -D arguments (Defines)
        /// </summary>
        public string Defines
        {
            // Null by default, since _Defines has no initializer. The string is stored verbatim.
            get { return this._Defines;}
            set { this._Defines = value;}
        }

        public string InternalDefines
        {
            // Kept apart from Defines and, like it, null until a project sets it.
            get { return this._InternalDefines;}
            set { this._InternalDefines = value;}
        }

        public string Undefines
        {
            // Null until set, and independent of Defines: nothing here removes a name from Defines
            // when it also appears in this list.
            get { return this._Undefines;}
            set { this._Undefines = value;}
        }

        /// <summary>
        /// Location for application object files.
        /// </summary>
        public string TargetOutputDir
        {
            get { return this._TargetOutputDir; }
            set { this._TargetOutputDir = value; }
        }

        /// <summary>
        /// Location for intermediate files.
        /// </summary>
        public string OutputDir
        {
            // OutputDir and TargetOutputDir are independent settings, and neither one defaults to
            // the other's value.
            get { return this._OutputDir; }
            set { this._OutputDir = value; }
        }

        /// <summary>
        /// --sysroot argument (SysRoot) handled in AddOptionString()
        /// </summary>
        public string SysRoot
        {
            get { return this._SysRoot; }
            // Only null suppresses the --sysroot= switch, so assigning an empty string still makes
            // AddOptionString emit the switch.
            set { this._SysRoot = value; }
        }

        /// <summary>
        /// Compiler -I argument (IncludePath)
        /// </summary>
        public string IncludePath
        {
            get { return this._IncludePath;}
            set { this._IncludePath = value;}
        }

        public string SysIncludePath
        {
            get { return this._SysIncludePath;}
            set { this._SysIncludePath = value;}
        }

        public string FrameworkRoot
        {
            get { return this._FrameworkRoot;}
            set { this._FrameworkRoot = value;}
        }

        public string WindowsVersionDefines
        {
            // Returns Unspecified until a project assigns something else.
            get { return this._WindowsVersionDefines; }
            set { this._WindowsVersionDefines = value; }
        }

        /// <summary>
        /// Add debug information to object files (DebugLineNumbers).
        /// </summary>
        public bool DebugLineNumbers
        {
            get { return this._DebugLineNumbers;}
            set { this._DebugLineNumbers = value;}
        }

        public bool SourceDebuggingOn
        {
            // AddOptionString reads the backing field, so the value set here always decides
            // between -v and -v-.
            get { return this._SourceDebuggingOn;}
            set { this._SourceDebuggingOn = value;}
        }

        public bool InlineFunctionExpansion
        {
            // Defaults to true. Setting it to false is the only way to get -vi- from
            // AddOptionString.
            get { return this._InlineFunctionExpansion;}
            set { this._InlineFunctionExpansion = value;}
        }

        public bool CodeView4DebugInfo
        {
            get { return this._CodeView4DebugInfo;}
            set { this._CodeView4DebugInfo = value;}
        }

        public bool AllCodeguardOptions
        {
            // Setting AllCodeguardOptions changes only its own field and leaves the three Monitor
            // properties as they were.
            get { return this._AllCodeguardOptions; }
            set { this._AllCodeguardOptions = value; }
        }

        public bool MonitorInlinePtrAccess
        {
            get { return this._MonitorInlinePtrAccess;}
            set { this._MonitorInlinePtrAccess = value;}
        }

        public bool MonitorGlobalAndStackData
        {
            get { return this._MonitorGlobalAndStackData; }
            set { this._MonitorGlobalAndStackData = value; }
        }

        public bool MonitorThis
        {
            get { return this._MonitorThis; }
            set { this._MonitorThis = value; }
        }

        public string CodeguardDebugLevel
        {
            // Defaults to the text None.
            get { return this._CodeguardDebugLevel; }
            set { this._CodeguardDebugLevel = value; }
        }

        public bool SuppressBanner
        {
            get { return this._SuppressBanner;}
            set { this._SuppressBanner = value;}
        }

        public bool ExtendedErrorInfo
        {
            get { return this._ExtendedErrorInfo;}
            set { this._ExtendedErrorInfo = value;}
        }

        public bool IntegerSizedEnums
        {
            // IntegerSizedEnums defaults to true and IntegerTypeEnums to false. Both can be true
            // at once, because nothing ties them together.
            get { return this._IntegerSizedEnums;}
            set { this._IntegerSizedEnums = value;}
        }

        public bool IntegerTypeEnums
        {
            get { return this._IntegerTypeEnums;}
            set { this._IntegerTypeEnums = value;}
        }


        public bool StackFrames
        {
            get { return this._StackFrames;}
            set { this._StackFrames = value;}
        }

        public bool CPPCompileAlways
        {
            get { return this._CPPCompileAlways;}
            set { this._CPPCompileAlways = value;}
        }

        public string InstructionSet
        {
            // Defaults to the string 3, and no numeric check is made on assignment.
            get { return this._InstructionSet;}
            set { this._InstructionSet = value;}
        }

        public string DataAlignment
        {
            // Defaults to QWord.
            get { return this._DataAlignment;}
            set { this._DataAlignment = value;}
        }

        public string CallingConvention
        {
            // Defaults to C.
            get { return this._CallingConvention;}
            set { this._CallingConvention = value;}
        }

        public string UseRegisterVariables
        {
            // Defaults to Always.
            get { return this._UseRegisterVariables;}
            set { this._UseRegisterVariables = value;}
        }

        public string LanguageCompliance
        {
            get { return this._LanguageCompliance;}
            set { this._LanguageCompliance = value;}
        }

        public bool EnableBatchCompilation
        {
            get { return this._EnableBatchCompilation;}
            set { this._EnableBatchCompilation = value;}
        }

        public string StopBatchAfterWarnings
        {
            // Holds 255 until set. Because it is a string, a value such as ten is stored just as
            // readily as 10.
            get { return this._StopBatchAfterWarnings;}
            set { this._StopBatchAfterWarnings = value;}
        }

        public string StopBatchAfterErrors
        {
            get { return this._StopBatchAfterErrors;}
            set { this._StopBatchAfterErrors = value;}
        }

        public bool StopBatchAfterFirstError
        {
            // Independent of StopBatchAfterErrors, whose default of 1 is not changed when this
            // flag is set.
            get { return this._StopBatchAfterFirstError;}
            set { this._StopBatchAfterFirstError = value;}
        }

        public bool NoLink
        {
            get { return this._NoLink;}
            set { this._NoLink = value;}
        }

        public bool AutoDepCheck
        {
            // Defaults to true, while NoAutodependency defaults to false. The two setters never
            // adjust each other.
            get { return this._AutoDepCheck;}
            set { this._AutoDepCheck = value;}
        }

        public string VirtualTables
        {
            // Defaults to Smart, and TemplateGeneration and MemberPtrKind below both default to
            // Default.
            get { return this._VirtualTables;}
            set { this._VirtualTables = value;}
        }

        public string TemplateGeneration
        {
            get { return this._TemplateGeneration;}
            set { this._TemplateGeneration = value;}
        }

        public string MemberPtrKind
        {
            get { return this._MemberPtrKind;}
            set { this._MemberPtrKind = value;}
        }

        public bool HonorMemPtrPrecision
        {
            get { return this._HonorMemPtrPrecision;}
            set { this._HonorMemPtrPrecision = value;}
        }

        public bool EnableRTTI
        {
            // RTTI, exception handling and destructor cleanup all default to true. Each must be
            // set to false explicitly.
            get { return this._EnableRTTI;}
            set { this._EnableRTTI = value;}
        }

        public bool EnableExceptionHandling
        {
            get { return this._EnableExceptionHandling;}
            set { this._EnableExceptionHandling = value;}
        }

        public bool DestructorCleanup
        {
            get { return this._DestructorCleanup;}
            set { this._DestructorCleanup = value;}
        }

        public bool GlobalDestructorCount
        {
            get { return this._GlobalDestructorCount;}
            set { this._GlobalDestructorCount = value;}
        }

        public bool NoDllOrMTDestructorCleanup
        {
            get { return this._NoDllOrMTDestructorCleanup;}
            set { this._NoDllOrMTDestructorCleanup = value;}
        }
        
        public bool FastExceptionPrologs
        {
            get { return this._FastExceptionPrologs;}
            set { this._FastExceptionPrologs = value;}
        }

        public bool ExceptionLocationInfo
        {
            get { return this._ExceptionLocationInfo; }
            set { this._ExceptionLocationInfo = value; }
        }

        public bool SlowExceptionEpilogues
        {
            get { return this._SlowExceptionEpilogues;}
            set { this._SlowExceptionEpilogues = value;}
        }

        public bool HideExceptionVars
        {
            get { return this._HideExceptionVars;}
            set { this._HideExceptionVars = value;}
        }

        public bool MergeDuplicateStrings
        {
            get { return this._MergeDuplicateStrings;}
            set { this._MergeDuplicateStrings = value;}
        }

        public bool StringsInReadOnlyDataSeg
        {
            // The read-only and writeable string placement flags both start false and are
            // independent, so both can be set at once.
            get { return this._StringsInReadOnlyDataSeg;}
            set { this._StringsInReadOnlyDataSeg = value;}
        }

        public bool StringsInWriteableDataSeg
        {
            get { return this._StringsInWriteableDataSeg;}
            set { this._StringsInWriteableDataSeg = value;}
        }

        public bool FastFloatingPoint
        {
            // FastFloatingPoint and QuietFloatingPoint both default to true, and CorrectFDIVFlaw
            // defaults to false.
            get { return this._FastFloatingPoint; }
            set { this._FastFloatingPoint = value;}
        }

        public bool CorrectFDIVFlaw
        {
            get { return this._CorrectFDIVFlaw;}
            set { this._CorrectFDIVFlaw = value;}
        }

        public bool QuietFloatingPoint
        {
            get { return this._QuietFloatingPoint;}
            set { this._QuietFloatingPoint = value;}
        }

        public bool NestedComments
        {
            get { return this._NestedComments;}
            set { this._NestedComments = value;}
        }

        public string MaxIdentifierLength
        {
            // Defaults to the string 250.
            get { return this._MaxIdentifierLength;}
            set { this._MaxIdentifierLength = value;}
        }

        public bool AsmToObj
        {
            get { return this._AsmToObj;}
            set { this._AsmToObj = value;}
        }

        public string Assembler
        {
            // Assembler and AssemblerOptions are both null by default and are stored without any
            // path or format check.
            get { return this._Assembler;}
            set { this._Assembler = value;}
        }

        public string AssemblerOptions
        {
            get { return this._AssemblerOptions;}
            set { this._AssemblerOptions = value;}
        }

        public bool CompileToAssembly
        {
            // CompileToAssembly and CompileToAssemblyOutputFilename are set separately. Setting
            // the filename does not turn the flag on.
            get { return this._CompileToAssembly;}
            set { this._CompileToAssembly = value;}
        }

        public string CompileToAssemblyOutputFilename
        {
            get { return this._CompileToAssemblyOutputFilename;}
            set { this._CompileToAssemblyOutputFilename = value;}
        }

        public string UserSuppliedOptions
        {
            // Feeds the final, unquoted part of the command line built by AddOptionString. Leaving
            // it null adds nothing.
            get { return this._UserSuppliedOptions;}
            set { this._UserSuppliedOptions = value;}
        }

        public string EnableCodePaging
        {
            get { return this._EnableCodePaging;}
            set { this._EnableCodePaging = value;}
        }

        public string ExecutionCharacterSet
        {
            get { return this._ExecutionCharacterSet; }
            set { this._ExecutionCharacterSet = value;}
        }

        public bool DefaultCharUnsigned
        {
            get { return this._DefaultCharUnsigned;}
            set { this._DefaultCharUnsigned = value;}
        }

        public string SaveMem
        {
            get { return this._SaveMem; }
            set { this._SaveMem = value; }
        }

        public bool GenerateConsoleApp
        {
            // The Generate flags all default to false and are independent. For example,
            // GenerateConsoleApp and GenerateWindowsApp can both be true here.
            get { return this._GenerateConsoleApp;}
            set { this._GenerateConsoleApp = value;}
        }

        public bool GenerateDLL
        {
            get { return this._GenerateDLL;}
            set { this._GenerateDLL = value;}
        }

        public bool GenerateMultithreaded
        {
            get { return this._GenerateMultithreaded;}
            set { this._GenerateMultithreaded = value;}
        }

        public bool GenerateUnicode
        {
            get { return this._GenerateUnicode;}
            set { this._GenerateUnicode = value;}
        }

        public bool GenerateWindowsApp
        {
            get { return this._GenerateWindowsApp;}
            set { this._GenerateWindowsApp = value;}
        }

        public bool GlobalFuncsInOwnSegment
        {
            // Defaults to true.
            get { return this._GlobalFuncsInOwnSegment;}
            set { this._GlobalFuncsInOwnSegment = value;}
        }

        public bool DontMangleCCInSymbolNames
        {
            get { return this._DontMangleCCInSymbolNames;}
            set { this._DontMangleCCInSymbolNames = value;}
        }

        public bool MSHeaderSearchAlgorithm
        {
            // MSHeaderSearchAlgorithm defaults to true and DOSHeaderSearchAlgorithm to false. The
            // two are not kept mutually exclusive.
            get { return this._MSHeaderSearchAlgorithm;}
            set { this._MSHeaderSearchAlgorithm = value;}
        }

        public bool BackwardCompatibility
        {
            get { return this._BackwardCompatibility;}
            set { this._BackwardCompatibility = value;}
        }

        public bool AllowNonConstCalls
        {
            get { return this._AllowNonConstCalls;}
            set { this._AllowNonConstCalls = value;}
        }

        public bool OldOverloadRules
        {
            get { return this._OldOverloadRules;}
            set { this._OldOverloadRules = value;}
        }

        public bool NonConstRefBinding
        {
            get { return this._NonConstRefBinding;}
            set { this._NonConstRefBinding = value;}
        }

        public bool StringLiteralsNonConst
        {
            get { return this._StringLiteralsNonConst;}
            set { this._StringLiteralsNonConst = value;}
        }

        public bool OldUsingRules
        {
            get { return this._OldUsingRules;}
            set { this._OldUsingRules = value;}
        }

        public bool OldRefTypes
        {
            get { return this._OldRefTypes;}
            set { this._OldRefTypes = value;}
        }

        public bool OldTernaryOperators
        {
            get { return this._OldTernaryOperators;}
            set { this._OldTernaryOperators = value;}
        }

        public bool OldForStatementScoping
        {
            get { return this._OldForStatementScoping;}
            set { this._OldForStatementScoping = value;}
        }

        public bool DisableDigraphScanner
        {
            get { return this._DisableDigraphScanner;}
            set { this._DisableDigraphScanner = value;}
        }

        public bool DOSHeaderSearchAlgorithm
        {
            get { return this._DOSHeaderSearchAlgorithm; }
            set { this._DOSHeaderSearchAlgorithm = value;}
        }

        public bool NewOperatorNames
        {
            get { return this._NewOperatorNames;}
            set { this._NewOperatorNames = value;}
        }

        public bool AllCompatibilityFlags
        {
            // Setting AllCompatibilityFlags writes only its own field and leaves each individual
            // compatibility flag unchanged.
            get { return this._AllCompatibilityFlags;}
            set { this._AllCompatibilityFlags = value;}
        }

        public bool ReverseOrderForMultiCharConst
        {
            get { return this._ReverseOrderForMultiCharConst;}
            set { this._ReverseOrderForMultiCharConst = value;}
        }

        public bool NativeCodeForMultiByte
        {
            get { return this._NativeCodeForMultiByte;}
            set { this._NativeCodeForMultiByte = value;}
        }

        public bool VCCompatibility
        {
            get { return this._VCCompatibility;}
            set { this._VCCompatibility = value;}
        }

        public bool OldElreviaClassLayout
        {
            get { return this._OldElreviaClassLayout;}
            set { this._OldElreviaClassLayout = value;}
        }

        public bool OldStyleVirdef
        {
            get { return this._OldStyleVirdef;}
            set { this._OldStyleVirdef = value;}
        }

        public bool OldStyleClassArgs
        {
            get { return this._OldStyleClassArgs;}
            set { this._OldStyleClassArgs = value;}
        }

        public bool OldStyleTemplateSpec
        {
            get { return this._OldStyleTemplateSpec;}
            set { this._OldStyleTemplateSpec = value;}
        }

        public bool ExplicitSpecializationAsMemberFunc
        {
            get { return this._ExplicitSpecializationAsMemberFunc;}
            set { this._ExplicitSpecializationAsMemberFunc = value;}
        }

        public bool ConstructorDisplacements
        {
            get { return this._ConstructorDisplacements;}
            set { this._ConstructorDisplacements = value;}
        }

        public bool PushThisFirst
        {
            get { return this._PushThisFirst;}
            set { this._PushThisFirst = value;}
        }

        public bool VTablePtrAtFront
        {
            get { return this._VTablePtrAtFront; }
            set { this._VTablePtrAtFront = value; }
        }

        public bool SlowVirtualBasePtrs
        {
            get { return this._SlowVirtualBasePtrs;}
            set { this._SlowVirtualBasePtrs = value;}
        }

        public bool ZeroLengthEmptyMemberFuncs
        {
            get { return this._ZeroLengthEmptyMemberFuncs;}
            set { this._ZeroLengthEmptyMemberFuncs = value;}
        }

        public bool ZeroLengthEmptyBaseClass
        {
            get { return this._ZeroLengthEmptyBaseClass;}
            set { this._ZeroLengthEmptyBaseClass = value;}
        }

        public string PCHName
        {
            // AddOptionString emits this as -H=name whenever PCHUsage is not exactly None and the
            // value is non-null.
            get { return this._PCHName; }
            set { this._PCHName = value; }
        }

        public string PCHInject
        {
            get { return this._PCHInject; }
            set { this._PCHInject = value; }
        }

        public bool PreventPCHInjection
        {
            get { return this._PreventPCHInjection; }
            set { this._PreventPCHInjection = value; }
        }

        public string PCHUsage
        {
            // Matched exactly against None, GenerateAndUse and UseDontGenerate. Example:
            // UseDontGenerate gives -Hu without calling Kibitzing(), and None leaves out every
            // precompiled-header switch, -H= included.
            get { return this._PCHUsage; }
            set { this._PCHUsage = value; }
        }

        /// <summary>
        /// Types are contained in associated .types and .htypes files (PCHWithExternalTypeFiles).
        /// </summary>
        public bool PCHWithExternalTypeFiles
        {
            // Defaults to true.
            get { return this._PCHWithExternalTypeFiles; }
            set { this._PCHWithExternalTypeFiles = value; }
        }

        public string IncludeContentsOfHeaders
        {
            get { return this._IncludeContentsOfHeaders;}
            set { this._IncludeContentsOfHeaders = value;}
        }

        public bool PCHCache
        {
            // PCHCache defaults to false, while SmartPCHCache defaults to true. Neither setter
            // changes the other.
            get { return this._PCHCache;}
            set { this._PCHCache = value;}
        }

        public string StopPCHAfter
        {
            get { return this._StopPCHAfter;}
            set { this._StopPCHAfter = value;}
        }

        public string ReplaceHeaderName
        {
            get { return this._ReplaceHeaderName;}
            set { this._ReplaceHeaderName = value;}
        }

        public bool SmartPCHCache
        {
            get { return this._SmartPCHCache; }
            set { this._SmartPCHCache = value;}
        }

        public bool UTF8Output
        {
            // Each encoding getter reads this flag when it is called. Standard error and standard
            // output are switched together.
            get { return this._UTF8Output;}
            set { this._UTF8Output = value;}
        }

        public string OutputFilename
        {
            get { return this._OutputFilename; }
            set { this._OutputFilename = value; }
        }

        public bool NoAutodependency
        {
            get { return this._NoAutodependency;}
            set { this._NoAutodependency = value;}
        }

        public bool IgnoreSystemHeaders
        {
            get { return this._IgnoreSystemHeaders;}
            set { this._IgnoreSystemHeaders = value;}
        }

        public bool UnderscoreSymbolNames
        {
            // UnderscoreSymbolNames defaults to true and DontUnderscoreExportedSymbolNames to
            // false. Both are stored independently.
            get { return this._UnderscoreSymbolNames;}
            set { this._UnderscoreSymbolNames = value;}
        }

        public bool DontUnderscoreExportedSymbolNames
        {
            get { return this._DontUnderscoreExportedSymbolNames;}
            set { this._DontUnderscoreExportedSymbolNames = value;}
        }

        public bool OutputBrowserInfo
        {
            get { return this._OutputBrowserInfo;}
            set { this._OutputBrowserInfo = value;}
        }

        public bool WarningIsError
        {
            // Defaults to false.
            get { return this._WarningIsError;}
            set { this._WarningIsError = value;}
        }

        public bool AllWarnings
        {
            get { return this._AllWarnings;}
            set { this._AllWarnings = value;}
        }

        public bool DisableWarnings
        {
            get { return this._DisableWarnings;}
            set { this._DisableWarnings = value;}
        }

        public bool SelectedWarnings
        {
            // The only one of the three warning-mode flags that defaults to true.
            get { return this._SelectedWarnings;}
            set { this._SelectedWarnings = value;}
        }

        public bool wamb
        {
            // Defaults to false.
            get { return this._wamb;}
            set { this._wamb = value;}
        }

        public bool wamp
        {
            get { return this._wamp;}
            set { this._wamp = value;}
        }

        public bool wasc
        {
            // Defaults to true.
            get { return this._wasc;}
            set { this._wasc = value;}
        }

        public bool wasm
        {
            get { return this._wasm;}
            set { this._wasm = value;}
        }

        public bool waus
        {
            get { return this._waus;}
            set { this._waus = value;}
        }

        public bool wbbf
        {
            get { return this._wbbf;}
            set { this._wbbf = value;}
        }

        public bool wbei
        {
            get { return this._wbei;}
            set { this._wbei = value;}
        }

        public bool wbig
        {
            get { return this._wbig;}
            set { this._wbig = value;}
        }

        public bool wccc
        {
            get { return this._wccc;}
            set { this._wccc = value;}
        }

        public bool wcln
        {
            get { return this._wcln;}
            set { this._wcln = value;}
        }

        public bool wcom
        {
            get { return this._wcom;}
            set { this._wcom = value;}
        }

        public bool wcpt
        {
            get { return this._wcpt;}
            set { this._wcpt = value;}
        }

        public bool wcsu
        {
            get { return this._wcsu;}
            set { this._wcsu = value;}
        }

        public bool wdef
        {
            get { return this._wdef;}
            set { this._wdef = value;}
        }

        public bool wdig
        {
            get { return this._wdig; }
            set { this._wdig = value; }
        }

        public bool wdpu
        {
            get { return this._wdpu;}
            set { this._wdpu = value;}
        }

        public bool wdsz
        {
            get { return this._wdsz;}
            set { this._wdsz = value;}
        }

        public bool wdup
        {
            get { return this._wdup;}
            set { this._wdup = value;}
        }

        public bool weas
        {
            get { return this._weas;}
            set { this._weas = value;}
        }

        public bool weff
        {
            get { return this._weff;}
            set { this._weff = value;}
        }

        public bool wext
        {
            get { return this._wext;}
            set { this._wext = value;}
        }

        public bool whch
        {
            get { return this._whch;}
            set { this._whch = value;}
        }

        public bool whid
        {
            get { return this._whid;}
            set { this._whid = value;}
        }

        public bool wias
        {
            get { return this._wias;}
            set { this._wias = value;}
        }

        public bool wibc
        {
            get { return this._wibc;}
            set { this._wibc = value;}
        }

        public bool will
        {
            // Defaults to true.
            get { return this._will;}
            set { this._will = value;}
        }

        public bool winl
        {
            get { return this._winl;}
            set { this._winl = value;}
        }

        public bool wlin
        {
            get { return this._wlin;}
            set { this._wlin = value;}
        }

        public bool wlvc
        {
            get { return this._wlvc;}
            set { this._wlvc = value;}
        }

        public bool wmpc
        {
            get { return this._wmpc;}
            set { this._wmpc = value;}
        }

        public bool wmpd
        {
            get { return this._wmpd;}
            set { this._wmpd = value;}
        }

        public bool wmsg
        {
            get { return this._wmsg;}
            set { this._wmsg = value;}
        }

        public bool wnak
        {
            get { return this._wnak;}
            set { this._wnak = value;}
        }

        public bool wncf
        {
            get { return this._wncf;}
            set { this._wncf = value;}
        }

        public bool wnci
        {
            get { return this._wnci;}
            set { this._wnci = value;}
        }

        public bool wncl
        {
            get { return this._wncl;}
            set { this._wncl = value;}
        }

        public bool wnfd
        {
            get { return this._wnfd;}
            set { this._wnfd = value;}
        }

        public bool wngu
        {
            get { return this._wngu;}
            set { this._wngu = value;}
        }

        public bool wnin
        {
            get { return this._wnin;}
            set { this._wnin = value;}
        }

        public bool wnma
        {
            get { return this._wnma;}
            set { this._wnma = value;}
        }

        public bool wnmu
        {
            get { return this._wnmu;}
            set { this._wnmu = value;}
        }

        public bool wnod
        {
            get { return this._wnod;}
            set { this._wnod = value;}
        }

        public bool wnop
        {
            get { return this._wnop;}
            set { this._wnop = value;}
        }

        public bool wnsf
        {
            get { return this._wnsf;}
            set { this._wnsf = value;}
        }

        public bool wnst
        {
            get { return this._wnst;}
            set { this._wnst = value;}
        }

        public bool wntd
        {
            get { return this._wntd;}
            set { this._wntd = value;}
        }

        public bool wnto
        {
            get { return this._wnto;}
            set { this._wnto = value;}
        }

        public bool wnvf
        {
            get { return this._wnvf;}
            set { this._wnvf = value;}
        }

        public bool wobi
        {
            get { return this._wobi;}
            set { this._wobi = value;}
        }

        public bool wobs
        {
            get { return this._wobs;}
            set { this._wobs = value;}
        }

        public bool wofp
        {
            get { return this._wofp;}
            set { this._wofp = value;}
        }

        public bool wosh
        {
            get { return this._wosh;}
            set { this._wosh = value;}
        }

        public bool wovf
        {
            get { return this._wovf;}
            set { this._wovf = value;}
        }

        public bool wpar
        {
            get { return this._wpar;}
            set { this._wpar = value;}
        }

        public bool wpch
        {
            get { return this._wpch;}
            set { this._wpch = value;}
        }

        public bool wpck
        {
            get { return this._wpck;}
            set { this._wpck = value;}
        }

        public bool wpia
        {
            get { return this._wpia;}
            set { this._wpia = value;}
        }

        public bool wpin
        {
            // Defaults to false.
            get { return this._wpin;}
            set { this._wpin = value;}
        }

        public bool wpow
        {
            get { return this._wpow;}
            set { this._wpow = value;}
        }

        public bool wpre
        {
            get { return this._wpre;}
            set { this._wpre = value;}
        }

        public bool wpro
        {
            get { return this._wpro;}
            set { this._wpro = value;}
        }

        public bool wrch
        {
            get { return this._wrch;}
            set { this._wrch = value;}
        }

        public bool wret
        {
            get { return this._wret;}
            set { this._wret = value;}
        }

        public bool wrng
        {
            get { return this._wrng;}
            set { this._wrng = value;}
        }

        public bool wrpt
        {
            get { return this._wrpt;}
            set { this._wrpt = value;}
        }

        public bool wrvl
        {
            get { return this._wrvl;}
            set { this._wrvl = value;}
        }

        public bool wsig
        {
            get { return this._wsig;}
            set { this._wsig = value;}
        }

        public bool wspa
        {
            get { return this._wspa;}
            set { this._wspa = value;}
        }

        public bool wstu
        {
            get { return this._wstu;}
            set { this._wstu = value;}
        }

        public bool wstv
        {
            get { return this._wstv;}
            set { this._wstv = value;}
        }

        public bool wsus
        {
            get { return this._wsus;}
            set { this._wsus = value;}
        }

        public bool wtai
        {
            get { return this._wtai;}
            set { this._wtai = value;}
        }

        public bool wtes
        {
            get { return this._wtes;}
            set { this._wtes = value;}
        }

        public bool wthr
        {
            get { return this._wthr;}
            set { this._wthr = value;}
        }

        public bool wucp
        {
            get { return this._wucp;}
            set { this._wucp = value;}
        }

        public bool wuse
        {
            get { return this._wuse;}
            set { this._wuse = value;}
        }

        public bool wvoi
        {
            get { return this._wvoi;}
            set { this._wvoi = value;}
        }

        public bool wzdi
        {
            get { return this._wzdi;}
            set { this._wzdi = value;}
        }

        public bool wnpp
        {
            get { return this._wnpp;}
            set { this._wnpp = value;}
        }

        public bool wprc
        {
            get { return this._wprc;}
            set { this._wprc = value;}
        }

        public bool wifr
        {
            get { return this._wifr;}
            set { this._wifr = value;}
        }

        public bool wali
        {
            get { return this._wali;}
            set { this._wali = value;}
        }

        public bool wstl
        {
            // Defaults to false.
            get { return this._wstl;}
            set { this._wstl = value;}
        }

        public bool wcod
        {
            get { return this._wcod;}
            set { this._wcod = value;}
        }

        public bool wpcm
        {
            get { return this._wpcm;}
            set { this._wpcm = value;}
        }

        public bool wmes
        {
            get { return this._wmes;}
            set { this._wmes = value;}
        }

        public bool wmcs
        {
            get { return this._wmcs;}
            set { this._wmcs = value;}
        }

        public bool wonr
        {
            get { return this._wonr;}
            set { this._wonr = value;}
        }

        public bool wmcc
        {
            get { return this._wmcc;}
            set { this._wmcc = value;}
        }

        public bool wpsb
        {
            get { return this._wpsb;}
            set { this._wpsb = value;}
        }

        public bool watr
        {
            get { return this._watr;}
            set { this._watr = value;}
        }

        public bool wexc
        {
            get { return this._wexc;}
            set { this._wexc = value;}
        }

        public bool wimp
        {
            get { return this._wimp;}
            set { this._wimp = value;}
        }

        public bool wptl
        {
            get { return this._wptl;}
            set { this._wptl = value;}
        }

        public bool wmls
        {
            get { return this._wmls;}
            set { this._wmls = value;}
        }

        public bool wmnc
        {
            get { return this._wmnc;}
            set { this._wmnc = value;}
        }

        public bool wntn
        {
            get { return this._wntn;}
            set { this._wntn = value;}
        }

        public bool wcni
        {
            get { return this._wcni;}
            set { this._wcni = value;}
        }

        public bool wpad
        {
            get { return this._wpad;}
            set { this._wpad = value;}
        }

        public bool wdat
        {
            get { return this._wdat;}
            set { this._wdat = value;}
        }

        public bool wdpr
        {
            get { return this._wdpr;}
            set { this._wdpr = value;}
        }

        public bool wdex
        {
            get { return this._wdex;}
            set { this._wdex = value;}
        }

        public bool wiex
        {
            get { return this._wiex;}
            set { this._wiex = value;}
        }

        public bool wucn
        {
            get { return this._wucn;}
            set { this._wucn = value;}
        }

        public bool winc
        {
            get { return this._winc;}
            set { this._winc = value;}
        }

        public bool wrlo
        {
            get { return this._wrlo;}
            set { this._wrlo = value;}
        }

        public bool wiip
        {
            get { return this._wiip;}
            set { this._wiip = value;}
        }

        public bool wmal
        {
            get { return this._wmal;}
            set { this._wmal = value; }
        }

        public bool wbex
        {
            // Defaults to true.
            get { return this._wbex;}
            set { this._wbex = value;}
        }

        public bool wiac
        {
            get { return this._wiac;}
            set { this._wiac = value;}
        }

        public bool wmtx
        {
            get { return this._wmtx; }
            set { this._wmtx = value; }
        }

        public bool wpnf
        {
            get { return this._wpnf;}
            set { this._wpnf = value;}
        }

        public bool wnrm
        {
            get { return this._wnrm;}
            set { this._wnrm = value;}
        }

        public bool weoi
        {
            get { return this._weoi;}
            set { this._weoi = value;}
        }

        public bool wbcx
        {
            get { return this._wbcx;}
            set { this._wbcx = value;}
        }

        public bool wdlx
        {
            get { return this._wdlx;}
            set { this._wdlx = value;}
        }

        public bool wdim
        {
            get { return this._wdim;}
            set { this._wdim = value;}
        }

        public bool wdgu
        {
            get { return this._wdgu;}
            set { this._wdgu = value;}
        }

        public bool wdiu
        {
            get { return this._wdiu;}
            set { this._wdiu = value;}
        }

        public bool wdin
        {
            get { return this._wdin;}
            set { this._wdin = value;}
        }

        public bool wind
        {
            get { return this._wind;}
            set { this._wind = value;}
        }

        public bool wsmx
        {
            get { return this._wsmx;}
            set { this._wsmx = value;}
        }

        public bool wadt
        {
            get { return this._wadt;}
            set { this._wadt = value;}
        }

        public bool wpun
        {
            get { return this._wpun;}
            set { this._wpun = value;}
        }

        public bool witl
        {
            get { return this._witl;}
            set { this._witl = value;}
        }

        public bool wtlb
        {
            get { return this._wtlb;}
            set { this._wtlb = value;}
        }

        public bool wpns
        {
            get { return this._wpns;}
            set { this._wpns = value;}
        }

        public bool wdns
        {
            // Defaults to true, the last of the w-prefixed flags.
            get { return this._wdns;}
            set { this._wdns = value;}
        }

        /// <summary>
        /// OptimizeForSize, DisableOptimizations, OptimizeForSpeed and OptimizeMaximum are separate
        /// bools, all false by default. Setting one does not clear the others.
        /// </summary>
        public bool OptimizeForSize
        {
            get { return this._OptimizeForSize;}
            set { this._OptimizeForSize = value;}
        }

        public bool DisableOptimizations
        {
            get { return this._DisableOptimizations;}
            set { this._DisableOptimizations = value;}
        }

        public bool OptimizeForSpeed
        {
            get { return this._OptimizeForSpeed;}
            set { this._OptimizeForSpeed = value;}
        }

        public bool OptimizeMaximum
        {
            get { return this._OptimizeMaximum;}
            set { this._OptimizeMaximum = value;}
        }

        public bool SelectedOptimizations
        {
            // SelectedOptimizations and each individual optimization below start false. Setting
            // SelectedOptimizations does not turn any of them on.
            get { return this._SelectedOptimizations;}
            set { this._SelectedOptimizations = value;}
        }

        public bool OptimizeJumps
        {
            get { return this._OptimizeJumps;}
            set { this._OptimizeJumps = value;}
        }

        public bool PentiumInstructionScheduling
        {
            get { return this._PentiumInstructionScheduling;}
            set { this._PentiumInstructionScheduling = value;}
        }

        public bool EliminateDeadStore
        {
            get { return this._EliminateDeadStore;}
            set { this._EliminateDeadStore = value;}
        }

        public bool EliminateDuplicateExpressions
        {
            get { return this._EliminateDuplicateExpressions;}
            set { this._EliminateDuplicateExpressions = value;}
        }

        public bool ExpandIntrinsics
        {
            get { return this._ExpandIntrinsics;}
            set { this._ExpandIntrinsics = value;}
        }

        public bool LoopInductionReduction
        {
            get { return this._LoopInductionReduction;}
            set { this._LoopInductionReduction = value;}
        }

        public bool OptimizeVariables
        {
            // Like the other optimization flags, defaults to false, and setting it has no effect
            // on the rest.
            get { return this._OptimizeVariables;}
            set { this._OptimizeVariables = value;}
        }

#endregion




    }
}
