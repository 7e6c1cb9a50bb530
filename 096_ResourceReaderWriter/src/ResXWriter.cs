/*
 * Defines the issue kinds the reader attaches to resource names, and a writer that passes each
 * call on to a ResXResourceWriter. The constructor chooses a stream or a file as the target,
 * AddResource calls forward unchanged, and Close finishes the XML output, so Close must come after
 * the last AddResource.
 */
using System.IO;
using System.Resources;
namespace ResourceReaderWriter
{
    // Summary:
    //     Defines reasons for entries which could not be parsed in a ResX stream.
    public enum ReadingIssueType
    {
        // Summary:
        //     No issue. Fine.
        None = 0,
        //
        // Summary:
        //     There was a font name in the ResX file which could not be mapped to an actual
        //     font in the platform font list.
        MissingFont = 1,
        //
        // Summary:
        //     Mentions the assembly qualified name of a type which could not be found as
        //     context.
        MissingType = 2,
        //
        // Summary:
        //     An incoherent source was detected, might be caused by a wrong version sniffer
        //     such as the .NET 1.1 emulation. Only applies to the Designer.
        DifferentOriginalFramework = 3,
        //
        // Summary:
        //     Defines a parsing error caused by an internal buggy ResX parser. This enumeration
        //     only applies to the PSL reader data.
        ParseError = 4,
        //
        // Summary:
        //     Signals that there is a comment attached to the resource. Usually them the
        //     context is the name of the resource as attached to the comment.
        Comment = 5,
    }

    // Summary:
    //     Implements a ResX writer which allows to output a file with resources.
    public class ResXWriter : BaseResourceWriter
    {
        // Summary:
        //     Creates an instance of a ResX writer with an integrated stream for output.
        public ResXWriter(Stream stream)
        {
            // The caller's stream receives the finished XML when Close runs, not when resources
            // are added.
            this._Writer = new ResXResourceWriter(stream);
        }

        // Summary:
        //     Creates an instance of a ResX writer with an integrated output file into which
        //     the stream is initialized.
        //
        // Args:
        //   filename:
        //     The file to open. This parameter must be a valid file path.
        public ResXWriter(string fileName)
        {
            // ResXResourceWriter creates the output file at this path.
            this._Writer = new ResXResourceWriter(fileName);
        }

        // Summary:
        //     Adds a string type resource to the resource stream which can be stored by .NET
        //     for sure.
        //
        // Args:
        //   key:
        //     An object in the stream
        //
        //   data:
        //     Usually some string for display purposes.
        public override void AddResource(string key, string data)
        {
            // The string overload forwards to ResXResourceWriter's string overload, so the value
            // is stored as plain text rather than as a serialized object.
            this._Writer.AddResource(key, data);
        }

        // Summary:
        //     Adds an object/key pair to the resource stream.
        //
        // Args:
        //   key:
        //     An object in the stream
        //
        //   data:
        //     Any object. For a XML representation, the object shouldn't be big.
        public override void AddResource(string key, object data)
        {
            // Non-string values are passed as object, and ResXResourceWriter picks how each type
            // is stored in the XML.
            this._Writer.AddResource(key, data);
        }

        // Summary:
        //     Finishes with a formal file.
        public override void Close()
        {
            // This finishes and closes the output; resources should all be added before this call,
            // since the document is completed here.
            this._Writer.Close();
        }
        /// <summary>
        /// Set only by the constructors; every public member forwards to it.
        /// </summary>
        private ResXResourceWriter _Writer;
    }
}
