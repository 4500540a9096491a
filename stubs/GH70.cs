// Stand-in for the GH70 device class of the lighting SDK: the program only creates one and
// never calls it, so it has nothing to report or keep.
namespace MsiGskFX
{
    public class GH70
    {
    }
}
