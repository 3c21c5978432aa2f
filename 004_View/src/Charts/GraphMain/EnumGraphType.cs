/*
 * Lists the graph kinds: none, superposition, master difference and XY graph.
 */
namespace View.Charts.GraphMain
{
    /// <summary>グラフ機能列挙型</summary>
    public enum EnumGraphType
    {
        None = 0,
        SuperPosition,
        MasterDiffer,
        XyGraph,
    }
}
