/*
 * Lays out internal register 4 for RegisterBase: output gain in bits 12 to 14, front gain in bits
 * 8 to 10, the input mux in bit 11, coarse offset in bits 0 to 4 and the one-wire disable in bit
 * 15.
 */
namespace Oblador.PGASensor.Registers
{
    using System;
    using System.ComponentModel;

    [Description("Регистр №4")]
    public class Register4 : RegisterBase
    {
        [Bits(12, len = 3), Description("Выбор усиления выходного усилителя")]
        public GO G0;
        [Bits(8, len = 3), Description("Выбор усиления предварительного PGA")]
        public GL GL;
        [Bits(11, len = 1), Description("Input Mux Control")]
        public bool InputMux;
        [Bits(0, len = 5), Description("Грубая установка сдвига предварительного PGA, *(VREF/1200)")]
        public CoarseOffsetAdjust OS;
        [Bits(15), Description("Отключение однопроводного интерфейса")]
        public bool OWD;

        public override byte Index
        {
            get { return 4; }
        }
    }
}
