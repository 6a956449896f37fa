/*
 * Stores timestamped pressure readings in a ring buffer and returns the reading in effect at a
 * requested time.
 */
namespace Oblador.AnalogCalibrator
{
using System;

internal class PressureData
{
    private readonly OnePressureData[] datas;

    private int i;

    private readonly int maxI = 2097151;

    public PressureData()
    {
        this.datas = new OnePressureData[this.maxI];
    }

    public void add(double pressure, DateTime time)
    {
        this.datas[this.i++] = new OnePressureData(pressure, time);
        // Wraps i to 0 at maxI, so later readings overwrite the oldest.
        this.i = this.i % this.maxI;
    }

    public double get(DateTime measTime)
    {
        var step = this.datas.Length / 500;
        if (step == 0)
        {
            step = 1;
        }

        // Once the buffer has wrapped, every slot holds a reading.
        var filled = this.datas[this.i] == null ? this.i : this.maxI;
        // Strides about a five-hundredth of the buffer at a time to the first sampled slot at or
        // after measTime, then walks back to a slot not after it.
        for (var j = 0; j < filled; j += step)
        {
            if (this.datas.Length > j && this.datas[j].dt >= measTime)
            {
                for (var k = j; k > 0; k--)
                {
                    if (this.datas[k].dt <= measTime)
                    {
                        return this.datas[k].pressure;
                    }
                }
            }
        }

        throw new ApplicationException("Нет данных");
    }
}
}
