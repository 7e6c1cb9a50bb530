using System.IO;
using System.Xml.Serialization;

using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Common.Metadata
{
    /// <summary>
    /// Base for a tool's task maker. Each subclass is found by reflection in Load, so it needs a
    /// public parameterless constructor.
    /// </summary>
    public abstract class TaskFactory
    {
        private TaskMetadata metadata = null;

        public abstract BaseTask CreateTask();

        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Returns an XML stream of data what tells the IDE how this tool works.
        /// 
        /// The stream will be disposed by the caller.
        /// </summary>
        /// <returns>If there is data for the tool this returns an open stream, if there is no metadata, then returns null</returns>
        protected abstract Stream MetadataStream();

        public TaskMetadata Metadata
        {
            get
            {
                // The metadata is parsed once and cached. When MetadataStream returns null,
                // nothing is cached, so every later read calls it again and gets null.
                if (metadata == null)
                {
                    System.IO.Stream meta = MetadataStream();
                    if (meta != null)
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(TaskMetadata));
                            this.metadata = (TaskMetadata)serializer.Deserialize(meta);
                            // Gives the metadata a link back to the factory that produced it.
                            this.metadata.SetFactory(this);
                        }
                        finally
                        {
                            // The stream is closed here even when parsing throws, which keeps the
                            // contract that the caller disposes it.
                            meta.Close();
                        }
                    }
                }
                return this.metadata;
            }
        }
    }
}
