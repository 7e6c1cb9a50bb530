using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;


namespace Elrevia.Build.Tasks.Common.Metadata
{
	[GeneratedCodeAttribute("txsd", "0.0.0.0")]
	[SerializableAttribute()]
	public enum Platform
	{
		UnspecifiedPlatform=0,
		Win32,
		WinNX32,
		WinIoT32,
		Linux32,
		OSX32,
		Win64,
		Android,
        iOSSimulator,
        iOSSimARM64,
        iOSDevice32,
        iOSDevice64,
        Linux64,
        OSX64,
        OSXARM64,
        Android64,
        NonPlatform
	}

	[Serializable]
	[XmlType(AnonymousType=true)]
	[GeneratedCodeAttribute("txsd", "0.0.0.0")]
	public enum ArgumentType
	{
		@string,
		stringlist,
		filename,
		filelist,
		directory,
		directorylist,
		number,
		decimalnumber,
		valuelist
	}

	[GeneratedCodeAttribute("txsd", "0.0.0.0")]
	[SerializableAttribute()]
	[XmlTypeAttribute(AnonymousType = true)]
	public enum TaskParameterType
	{
		@string,
		@file
	}

	[GeneratedCodeAttribute("txsd", "0.0.0.0")]
	[SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType = true)]
    public enum MetadataResourceType
    {
        xmlfile,
        embeddedxmlfile
    }
}
