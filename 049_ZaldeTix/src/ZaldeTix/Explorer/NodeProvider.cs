/*
 * An internal list of three provider kinds, with implicit values 0 to 2.
 */
namespace ZaldeTix.Explorer
{

internal enum NodeProvider
{
    BDP,
    DBX,
    AdoNet
}

}
