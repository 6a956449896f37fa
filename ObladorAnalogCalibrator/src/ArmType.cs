/*
 * Lists the two arm kinds, Manual and Agilent, as enum values.
 */
namespace Oblador.AnalogCalibrator
{
    public enum ArmType
    {
        Manual,
        Agilent
    }
}
