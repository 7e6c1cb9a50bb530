// The web designer host's design namespace (Elrevia.Studio.AspHost.Design, missing from the
// parts): files of this part import it, and none of them names a type of it.
namespace Elrevia.Studio.AspHost.Design
{
}
