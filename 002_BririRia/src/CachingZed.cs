using ZedGraph;

namespace BririRia
{
    /// <summary>
    /// The ZedGraphControl that the chart control holds.
    /// </summary>
    public class CachingZed : ZedGraphControl { }
}
