/*
 * Empty subclasses of the Visual Basic Computer and ApplicationBase classes.
 */
namespace BririRia.My
{
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer { }

    internal class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase { }
}
