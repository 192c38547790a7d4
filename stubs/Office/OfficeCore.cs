// Stand-in for the shared Office type library (office.dll): the tri-state value the PowerPoint
// calls take.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0,
    }
}
