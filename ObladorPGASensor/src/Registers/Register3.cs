/*
 * Describes internal register 3: the flag fields are placed by Bits attributes, and a signed
 * linearization coefficient sits in the low byte. That coefficient has no Bits attribute, so this
 * class packs and unpacks it on top of RegisterBase.
 */
namespace Oblador.PGASensor.Registers
{
    using System;
    using System.ComponentModel;

    [Description("Регистр №3")]
    public class Register3 : RegisterBase
    {
        [Bits(10), Description("Включение VEXC")]
        public bool EXEN;
        [Bits(11), Description("Регулировка линеаризации и выбор усиления напряжения питания (VEXC)")]
        public EXS EXS;
        public float LinearizationAdjust;
        [Bits(8), Description("Включение / выключение внутреннего VREF (отключается для внешнего VREF — соединяет внешний VREF с выводом REFIN/REFOUT)")]
        public REN REN;
        [Bits(9), Description("Выбор внутреннего VREF")]
        public InternalVref RS;
        [Bits(12), Description("Аналоговый дежурный режим для внутреннего управления включением питания")]
        public SD SD;

        public override byte Index
        {
            get { return 3; }
        }

        public override void  SetRegister(ushort reg)        {
            base.SetRegister(reg);
            // Casting to sbyte keeps only the low byte, which holds the coefficient code.
            LinearizationAdjust = GetLinearizationAdjustFromCode((sbyte)reg);
        }

        public override ushort GetRegister()
        {
            base.GetRegister();
            // base.GetRegister rebuilds reg from the attributed fields; the coefficient byte is
            // then ORed into the low 8 bits.
            reg |= (byte)GetLinearizationDacFromFloat(LinearizationAdjust);
            return reg;
        }

        /// <summary>
        /// Bit 7 is a sign and bits 0 to 6 the magnitude: (sbyte)0x85 is -123, becomes -(-123 +
        /// 128) = -5, and gives -5 * 0.001296875 = -0.006484375.
        /// </summary>
        public static float GetLinearizationAdjustFromCode(sbyte dac)        {
            if (dac < 0)
                dac = (sbyte)(-(dac + 128));
            return (float)(dac * 0.001296875);
        }

        /// <summary>
        /// The reverse: 0.0026 rounds to code 2. A negative value, and also zero, gets bit 7 set.
        /// </summary>
        public static sbyte GetLinearizationDacFromFloat(float value)        {
            byte code = (byte)Math.Round(Math.Abs(value) / 0.001296875);
            return (sbyte)((value > 0) ? code : code | 0x80);
        }

        public override string ToString()
        {
            string sAdd = string.Format("Коэффициент ЦАПа линеаризации KLIN: {0} V_FB \r\n", LinearizationAdjust);
            return ToString(true, sAdd);
        }
    }
}
