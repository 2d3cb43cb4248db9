namespace BririRia
{
    /// <summary>
    /// The chart control under the name its users give it.
    /// </summary>
    public class SSiZed : BrasaTecZed { }
}
