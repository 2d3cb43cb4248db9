/*
 * Names analog range choices, each pinned to an explicit code from 16 to 23.
 */
namespace MelteVel
{
    public enum BrasaTecAnalogRangeType
    {
        i2_56V = 16,
        i1_28V = 17,
        i160mV = 18,
        i80mV = 19,
        i40mV = 20,
        i20mV = 21,
        i4_20mA_124 = 22,
        i4_20mA_62 = 23,
    }
}
