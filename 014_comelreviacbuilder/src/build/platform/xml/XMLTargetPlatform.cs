/*
 * Builds a platform from a stream holding an XML platform definition. The stream is deserialized
 * into targetplatform; the key and output directory are copied as they are. The display name and
 * description are looked up through PlatformResources, using the key as the resource set and the
 * XML text as the resource name. If parsing fails, the failure goes to DebugTraces.assert with the
 * file path, and the fields stay null.
 */
using System;
using System.Drawing;
using System.IO;

using com.elrevia.cbuilder.build.platform;

namespace com.elrevia.cbuilder.build.platform.xml
{
    /// <summary>
    /// Creates an instance of a platform defined by an XML file with a
    /// ".platform" file extension.
    /// </summary>
	public class XMLTargetPlatform : TargetPlatform
	{
        protected System.String key;
        protected System.String displayName;
        protected System.String description;
        protected System.String outputDirectory;
        protected System.Drawing.Icon icon;
	
		public XMLTargetPlatform(System.IO.Stream platformStream, System.String filePath)
		{
			try{
                System.IO.StreamReader xmlStream = new System.IO.StreamReader(platformStream);
                // The StreamReader wraps the caller's stream; registerTargetPlatform closes that
                // stream after this constructor returns.
                System.Object rawResources = XMLUtility.deserialize(java.lang.Class.FromType(typeof(xml.targetplatform.targetplatform)), xmlStream);
                xml.targetplatform.targetplatform platformResources = (xml.targetplatform.targetplatform) rawResources;

                key = platformResources.key;
                // PlatformResources returns the name itself when no resource is found, so plain
                // text in the XML works as a literal display name.
                displayName = PlatformResources.GetString(key, platformResources.displayname);
                description = PlatformResources.GetString(key, platformResources.desc);
                outputDirectory = platformResources.outputdirectory;

            }catch(System.Exception e){
				DebugTraces.assert(false, System.String.Format(GlobalResources.GetString("strInvalidPlatformFile"), filePath), e.Message);
			}
		}

		public virtual System.String getKey()
		{
			return key;
		}
		
		public virtual System.String getDisplayName()
		{
			return displayName;
		}
		
		public virtual System.String getDescription()
		{
			return description;
		}

        public virtual System.String getOutputDirectorySegment()
        {
            return outputDirectory;
        }
		
        public virtual System.Drawing.Icon getIcon()
		{
			return icon;
		}
    }
}
