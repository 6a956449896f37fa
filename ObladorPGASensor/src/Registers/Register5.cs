/*
 * Lays out internal register 5 for RegisterBase: the low and high clamp thresholds are three-bit
 * fields at bits 0 and 3, and the clamp enable is bit 6. The internal and external fault
 * polarities sit in bits 8 and 9, with their enables in bits 10 and 11, and the clock
 * configuration takes two bits from 12.
 */
namespace Oblador.PGASensor.Registers
{
    using System;
    using System.ComponentModel;
    [Description("Регистр №5")]
    public class Register5 : RegisterBase
    {
        /// <summary>
        /// SetBits masks each value to len bits, so an enum value above 3 loses its upper bits when
        /// packed here.
        /// </summary>
        [Bits(12, len = 2), Description("Схема генератора автокоррекции нуля предварительного PGA и ЦАП грубого сдвига")]
        public CLK_CFG CLK_CFG;
        [Bits(11), Description("Включение группы компараторов внешних неисправностей (INP_HI, INP_LO, INN_LO, INN_HI)")]
        public bool EXTEN;
        /// <summary>
        /// EXTPOL and INTPOL share the UpDown type, each stored in a single bit.
        /// </summary>
        [Bits(9), Description("Устанавливает полярность выхода VOUT, когда группа компараторов внешних неисправностей обнаруживает неисправность, если EXTEN=1")]
        public UpDown EXTPOL;
        [Bits(3, len = 3), Description("Выбор порога ограничения шкалы «сверху»")]
        public HL HL;
        [Bits(10), Description("Включение группы компараторов внутренних неисправностей (A2SAT_LO, A2SAT_HI, A1SAT_LO, A1SAT_HI, A3_VCM)")]
        public bool INTEN;
        [Bits(8), Description("Устанавливает полярность выхода VOUT, когда группа компараторов внутренних неисправностей обнаруживает неисправность, если INTEN=1")]
        public UpDown INTPOL;
        [Bits(0, len = 3), Description("Выбор порога ограничения шкалы «снизу»")]
        public LL LL;
        [Bits(6), Description("Включение ограничения шкалы «сверху-снизу»")]
        public bool OUEN;

        public override byte Index
        {
            get { return 5; }
        }
    }
}
