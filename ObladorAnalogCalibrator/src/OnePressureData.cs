/*
 * Holds one pressure reading with its timestamp, one entry of the PressureData ring buffer.
 */
namespace Oblador.AnalogCalibrator
{
using System;

internal class OnePressureData
{
    public OnePressureData(double p, DateTime d)
    {
        this.pressure = p;
        this.dt = d;
    }

    public DateTime dt { get; set; }

    public double pressure { get; set; }
}
}
