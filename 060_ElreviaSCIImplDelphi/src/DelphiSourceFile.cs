using System;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Node = Elrevia.Delphi.Node;

namespace Elrevia.SCI.Impl.Delphi
{

    /// <summary>
    /// Source file that caches its module kind and name, refreshed on every node adjustment.
    /// </summary>
    internal class DelphiSourceFile: SourceFile
	{
        private DelphiFileKind fileKind = DelphiFileKind.UNKNOWN;
        private string moduleName = String.Empty;
                
        public DelphiSourceFile(VFS.PlatformFile pf, Impl.Common.Source.SourceProject p) : base(pf,p){}
        
        /// <summary>
        /// Null nodes leave the cached values unchanged; kinds not listed keep the previous file
        /// kind, while the module name is always read again.
        /// </summary>
        private void CacheModuleInfo(Node node)
        {
            if(node!=null)
            {
                switch(node.kind)
                {
                    case Node.Kind.UNIT:
                        fileKind = DelphiFileKind.UNIT;
                        break;
                    case Node.Kind.PROGRAM:
                        fileKind = DelphiFileKind.PROGRAM;
                        break;
                    case Node.Kind.LIBRARY:
                        fileKind = DelphiFileKind.LIBRARY;
                        break;
                    case Node.Kind.PACKAGE:
                        fileKind = DelphiFileKind.PACKAGE;
                        break;
                    case Node.Kind.TOKEN:
                        fileKind = DelphiFileKind.UNKNOWN;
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
        
        /// <summary>
        /// Base adjustment runs first so the cache reads the updated node.
        /// </summary>
        protected override void AdjustNode(INode node)
        {
            base.AdjustNode(node);
            CacheModuleInfo(NewParserHelper.Convert(node));
        }
	}
}
