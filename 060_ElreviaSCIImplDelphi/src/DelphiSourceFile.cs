/*
 * Represents a Delphi source file and caches its module kind (unit, program, library or package)
 * and module name. The cache is refreshed each time the base class adjusts the file's node.
 */
using System;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Node = Elrevia.Delphi.Node;

namespace Elrevia.SCI.Impl.Delphi
{

    internal class DelphiSourceFile: SourceFile
	{
        /// <summary>
        /// Stays Unkn and empty until AdjustNode has run with a non-null node.
        /// </summary>
        private DelphiFileKind fileKind = DelphiFileKind.Unkn;
        private string moduleName = String.Empty;
                
        public DelphiSourceFile(VFS.PlatformFile pf, Impl.Common.Source.SourceProject p) : base(pf,p){}
        
        /// <summary>
        /// A null node leaves the cached values as they were. A node kind not listed keeps the
        /// previous file kind, but the module name is still read from the node.
        /// </summary>
        private void CacheModuleInfo(Node node)
        {
            if(node!=null)
            {
                switch(node.kind)
                {
                    case Node.Kind.Unit:
                        fileKind = DelphiFileKind.Unit;
                        break;
                    case Node.Kind.Program:
                        fileKind = DelphiFileKind.Program;
                        break;
                    case Node.Kind.Library:
                        fileKind = DelphiFileKind.Library;
                        break;
                    case Node.Kind.Package:
                        fileKind = DelphiFileKind.Package;
                        break;
                    case Node.Kind.Unknown:
                        fileKind = DelphiFileKind.Unkn;
                        break;
                }
                this.moduleName = this.project.Helper.Characteristics.GetName(NewParserHelper.Convert(node));
            }

        }

        public DelphiFileKind GetFileKind() {
            return fileKind;
        }

        public String GetModuleName() {
            return moduleName;
        }                       
        
        protected override void AdjustNode(INode node)
        {
            base.AdjustNode(node);
            CacheModuleInfo(NewParserHelper.Convert(node));
        }
	}
}
