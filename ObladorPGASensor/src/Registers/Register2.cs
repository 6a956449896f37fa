/*
 * Maps gain DAC codes linearly onto 1/3 to 1 in 65536 steps; e.g. gain 2/3 gives (1/3) * 65536 /
 * (2/3) = 32768, and code 0 gives 1/3.
 */
namespace Oblador.PGASensor.Registers
{
    using System;
    using System.ComponentModel;
    public class Register2
    {
        [Description("Точная настройка ЦАП усиления)")]
        public ushort GainDAC;

        public static ushort GetGainDac(double value)        {
            
            return (ushort)Math.Round((value - 0.3333333333333333) * 65536 / 0.6666666666666667);
        }

        public static double GetGain(ushort dac)        {
            return (dac / 65536.0) * 0.6666666666666667 + 0.3333333333333333;
        }
    }
}
