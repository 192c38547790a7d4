// Stand-in for the operating-system kind of the Nova system library: the Windows versions the
// code tells apart (Other for every system that is neither).
namespace Nova.system
{
    public enum OprationSystemType
    {
        Other,
        Windows8,
        Windows10,
    }
}
