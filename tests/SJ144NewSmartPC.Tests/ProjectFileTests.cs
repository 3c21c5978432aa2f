using SJ144_NewSmartPC.Model.MonitorTool;

namespace SJ144NewSmartPC.Tests
{
    public class ProjectFileTests
    {
    }
}
