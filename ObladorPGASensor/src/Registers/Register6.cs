/*
 * Defines the layouts of internal registers 6, 7 and 8 for RegisterBase's reflection packing.
 * Register 6 holds the temperature ADC controls, and its ToString picks a resolution text from a
 * table indexed by the two-bit R field and the TEN and AREN flags. Register 7 holds a four-bit
 * field and a full low byte, and register 8 maps nine single-bit flags onto bits 0 to 8.
 */
namespace Oblador.PGASensor.Registers
{
    using System;
    using System.ComponentModel;

    [Description("Регистр №6")]
    public class Register6 : RegisterBase
    {
        [Bits(13), Description("Ускорение работы АЦП «температура» (не для режима измерения внутренней температуры)")]
        public ADC2X ADC2X;
        [Bits(12), Description("Запуск АЦП «температура»")]
        public bool ADCS;
        [Bits(8), Description("Включение внутреннего источника опорного напряжения для АЦП «температура»")]
        public bool AREN;
        [Bits(10), Description("Преобразование АЦП «температура»")]
        public bool CEN;
        [Bits(2, len = 2), Description("Выбор усиления PGA АЦП температура")]
        public TempAdcPgaGain G;
        [Bits(11), Description("TEMPIN включение источника тока (ITEMP)")]
        public bool ISEN;
        [Bits(4, len = 2), Description("Выбор входа мультиплексора АЦП «температура»")]
        public M M;
        /// <summary>
        /// R has no Description, so the generic listing skips it and ToString reports it through
        /// Rtext instead.
        /// </summary>
        [Bits(0, len = 2)]
        public byte R;
        [Bits(6, len = 2), Description("Выбор внешнего опорного напряжения АЦП «температура» (VSA, VEXC, VREF)")]
        public TempAdcExtRef RV;
        [Bits(9), Description("Включение режима внутренней температуры")]
        public bool TEN;

        /// <summary>
        /// Rows are the R values 0 to 3; column 0 is used when TEN is set, column 2 when only AREN
        /// is set, and column 1 otherwise.
        /// </summary>
        private static readonly string[,] Rtext = new[,] {
            { "9 разрядов + знак, 0,5 °С, (3 мс)", "11 разрядов + знак, (6 мс)", "11 разрядов + знак, (8 мс)" },
            { "10 разрядов + знак, 0,25 °С, (6 мс)", "13 разрядов + знак, (24 мс)", "13 разрядов + знак, (32 мс)" },
            { "11 разрядов + знак, 012,5 °С, (12 мс)", "14 разрядов + знак, (50 мс)", "14 разрядов + знак, (64 мс)" },
            { "12 разрядов + знак, 0,0625 °С, (24 мс)", "15 разрядов + знак, (100 мс)", "15 разрядов + знак, (128 мс)" },
        };

        public override byte Index
        {
            get { return 6; }
        }

        public override string ToString()
        {
            string ss;
            // E.g. R = 2 with TEN clear and AREN set picks row 2, column 2, the 64 ms entry.
            if (TEN)
                ss = Rtext[R, 0];
            else
                ss = AREN ? Rtext[R, 2] : Rtext[R, 1];
            ss = "Выбор разрешения (времени преобразования) АЦП «температура: " + ss + "\r\n";

            return ToString(true, ss);
        }
    }

    /// <summary>
    /// The generic listing prints only bool and enum fields, so neither byte field here is printed;
    /// only the raw register value appears.
    /// </summary>
    public class Register7 : RegisterBase
    {
        [Bits(8, len = 4), Description("Задержка АЦП «температура»")]
        public byte DLY;
        [Bits(0, len = 8)]
        public byte OEN;

        public override byte Index
        {
            get { return 7; }
        }
    }

    /// <summary>
    /// These flags carry no Description, so ToString prints none of them, and the header falls back
    /// to the type name Register8.
    /// </summary>
    public class Register8 : RegisterBase
    {
        [Bits(8)]
        public bool A1SAT_HI;
        [Bits(7)]
        public bool A1SAT_LO;
        [Bits(6)]
        public bool A2SAT_HI;
        [Bits(5)]
        public bool A2SAT_LO;
        [Bits(4)]
        public bool A3_VCM;
        [Bits(3)]
        public bool INN_HI;
        [Bits(2)]
        public bool INN_LO;
        [Bits(1)]
        public bool INP_HI;
        [Bits(0)]
        public bool INP_LO;

        public override byte Index
        {
            get { return 8; }
        }
    }
}
