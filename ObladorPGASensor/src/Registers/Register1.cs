/*
 * Converts between a zero DAC code and a voltage as a fraction of Vref over 65536 steps; e.g. with
 * Vref 2.5, 1.25 V gives code 32768.
 */
namespace Oblador.PGASensor.Registers
{
    using System;

    public class Register1
    {
        public ushort ZeroDAC;    // точная настройка ЦАП смещения

        public static ushort GetZeroDac(double value, double Vref)
        {
           
            return (ushort)Math.Round(value  * 65536 / Vref);
        }

        public static double GetZero(ushort dac, double Vref)        {
            return (dac / 65536.0) * Vref;
        }    
    }
}
