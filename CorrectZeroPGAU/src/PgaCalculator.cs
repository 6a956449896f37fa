using System;

namespace CorrectZeroPGAU
{
    static class PgaCalculator
    {
        /// <summary>
        /// Zero corrections in output units (Kkvz zero-DAC counts per unit) measured from the
        /// factory zero firstkVz: [0] the lowest possible, [1] the current one, [2] the highest
        /// possible. Point 0 holds the zero DAC and the later points its slope (x256 per index
        /// step), so the zero DAC at every temperature point must stay within 0..65535.
        /// </summary>
        public static double[] getZeros(PgaSensor sens)
        {
            var points = sens.TempPoints;
            double shift = 0, lowest = 0, highest = 0;
            for (int i = 1; i < points.Length; i++)
            {
                shift += (short)points[i].ZeroAdjustmentDAC * (points[i].Index - points[i - 1].Index) / 256.0;
                lowest = Math.Min(lowest, shift);
                highest = Math.Max(highest, shift);
            }
            double kkvz = sens.Kkvz;
            return new[]
            {
                (-lowest - sens.firstkVz) / kkvz,
                (points[0].ZeroAdjustmentDAC - sens.firstkVz) / kkvz,
                (ushort.MaxValue - highest - sens.firstkVz) / kkvz
            };
        }
    }
}
