/*
 * Holds one fixed combination of node, platform, build configuration, toolset and tool, with value
 * equality so that it can serve as a key in hash-based collections. Any field may be null, and
 * equality, hashing and ToString each handle a null field explicitly.
 */
using java.lang;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.node;

namespace com.elrevia.cbuilder.build.explorer {
    [JavaFlags(32)]
    public class DisplayContext {
        public readonly INode node;
        public readonly TargetPlatform platform;
        public readonly IBuildConfiguration config;
        public readonly BuildToolset toolset;
        public readonly BuildTool tool;

        public DisplayContext(INode node, TargetPlatform platform, IBuildConfiguration config,
            BuildToolset toolset, BuildTool tool) {
            this.node = node;
            this.platform = platform;
            this.config = config;
            this.toolset = toolset;
            this.tool = tool;
        }

        /// <summary>
        /// A field matches when both sides hold the same reference, including both null, or when
        /// this side is non-null and Equals the other side. All five fields must match, and any
        /// object that is not a DisplayContext, null included, gives false.
        /// </summary>
        public override bool Equals(object o) {
            if (o is DisplayContext) {
                DisplayContext context = (DisplayContext)o;
                if (((this.node == context.node) || ((this.node != null) && this.node.Equals(context.node))) && ((this.platform == context.platform) 
                || ((this.platform != null) && this.platform.Equals(context.platform))) && ((this.config == context.config) || ((this.config != null) 
                && this.config.Equals(context.config))) && ((this.toolset == context.toolset) || ((this.toolset != null) && this.toolset.Equals(context.toolset))) 
                && ((tool == context.tool) || ((tool != null) && tool.Equals(context.tool))))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// XORs the five field hashes and counts a null field as 0, so two contexts with equal
        /// fields hash alike; with every field null the hash is 0.
        /// </summary>
        public override int GetHashCode() {
            int a = this.node != null ? this.node.GetHashCode() : 0;
            int b = this.platform != null ? this.platform.GetHashCode() : 0;
            int c = this.config != null ? this.config.GetHashCode() : 0;
            int d = this.toolset != null ? this.toolset.GetHashCode() : 0;
            int e = tool != null ? tool.GetHashCode() : 0;
            return (((a ^ b) ^ c) ^ d) ^ e;
        }

        /// <summary>
        /// Null fields print as fixed markers. For example, a context with only the platform
        /// missing prints as (node) [!PLATF] [config] [toolset] [tool], where the node shows its
        /// ToString and the others show their keys.
        /// </summary>
        public override string ToString() {
            StringBuffer buffer = new StringBuffer();
            object[] arguments = new object[5];
            arguments[0] = this.node == null ? "!EXPLORERNODE" : this.node.ToString();
            arguments[1] = this.platform == null ? "!PLATF" : this.platform.getKey();
            arguments[2] = this.config == null ? "!CONFG" : this.config.getKey();
            arguments[3] = this.toolset == null ? "!TOOLS" : this.toolset.getKey();
            arguments[4] = tool == null ? "!TOOL" : tool.getKey();
            buffer.append(string.Format("({0}) [{1}] [{2}] [{3}] [{4}]", arguments));
            return buffer.ToString();
        }

        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            // Returns the shallow copy made by base.MemberwiseClone, and the copy shares the same
            // readonly references.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
    }
}
