namespace Oblador.PGASensor.Registers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    // Field values of the PGA309 registers 3..6; each enum fits the bit field declared for it.

    /// <summary> Register 3, bit 11: VEXC gain (Kexc). </summary>
    public enum EXS
    {
        [Description("0.83 VREF")]
        x1 = 0,
        [Description("0.52 VREF")]
        x2 = 1,
        [Description("0.83 VREF")]
        I_Range1 = x1,
        [Description("0.52 VREF")]
        I_Range2 = x2,
    }

    /// <summary> Register 3, bit 8: internal VREF on, or an external VREF. </summary>
    public enum REN
    {
        [Description("внешнее")]
        EXT_SRC = 0,
        [Description("внутреннее")]
        INV_SRC = 1,
    }

    /// <summary> Register 3, bit 9: the internal VREF value. </summary>
    public enum InternalVref
    {
        [Description("4.096 В")]
        IntVREF_4_096 = 0,
        [Description("2.5 В")]
        IntVREF_Frac_2_5 = 1,
    }

    /// <summary> Register 3, bit 12: analog standby. </summary>
    public enum SD
    {
        [Description("Выключен")]
        Off = 0,
        [Description("Включен")]
        On = 1,
    }

    /// <summary> Register 4, bits 12..14: output amplifier gain; 7 disables the internal feedback. </summary>
    public enum GO
    {
        [Value(2.0)] Set2 = 0,
        [Value(2.4)] Set2d4 = 1,
        [Value(3.0)] Set3 = 2,
        [Value(3.6)] Set3d6 = 3,
        [Value(4.5)] Set4d5 = 4,
        [Value(6.0)] Set6 = 5,
        [Value(9.0)] Set9 = 6,
        [Value(1.0)] Set1 = 7,
        [Value(1.0)] G1 = Set1,
    }

    /// <summary> Register 4, bits 8..10: front-end PGA gain. </summary>
    public enum GL
    {
        [Value(4.0)] Set4 = 0,
        [Value(8.0)] Set8 = 1,
        [Value(16.0)] Set16 = 2,
        [Value(23.27)] Set23d27 = 3,
        [Value(32.0)] Set32 = 4,
        [Value(42.67)] Set42d67 = 5,
        [Value(64.0)] Set64 = 6,
        [Value(128.0)] Set128 = 7,
    }

    /// <summary>
    /// Register 4, bits 0..4: coarse offset, bit 4 the sign and bits 0..3 the step count; the
    /// Value is the step as EepromData.CoarseOffset maps it.
    /// </summary>
    public enum CoarseOffsetAdjust
    {
        [Value(0)] V0 = 0x00, [Value(1)] V1 = 0x01, [Value(2)] V2 = 0x02, [Value(3)] V3 = 0x03,
        [Value(4)] V4 = 0x04, [Value(5)] V5 = 0x05, [Value(6)] V6 = 0x06, [Value(7)] V7 = 0x07,
        [Value(8)] V8 = 0x08, [Value(9)] V9 = 0x09, [Value(10)] V10 = 0x0A, [Value(11)] V11 = 0x0B,
        [Value(12)] V12 = 0x0C, [Value(13)] V13 = 0x0D, [Value(14)] V14 = 0x0E, [Value(7)] V7x = 0x0F,
        [Value(-1)] V_1 = 0x11, [Value(-2)] V_2 = 0x12, [Value(-3)] V_3 = 0x13, [Value(-4)] V_4 = 0x14,
        [Value(-5)] V_5 = 0x15, [Value(-6)] V_6 = 0x16, [Value(-7)] V_7 = 0x17, [Value(-8)] V_8 = 0x18,
        [Value(-9)] V_9 = 0x19, [Value(-10)] V_10 = 0x1A, [Value(-11)] V_11 = 0x1B, [Value(-12)] V_12 = 0x1C,
        [Value(-13)] V_13 = 0x1D, [Value(-14)] V_14 = 0x1E, [Value(-7)] V_7x = 0x1F,
    }

    /// <summary> Register 5, bits 12..13: the auto-zero and coarse offset DAC clock. </summary>
    public enum CLK_CFG
    {
        AutoOn700Off = 0,
        AutoOn700OffAutoOn350 = 1,
        AutoRandomOn700OffAutoRandomOn350 = 2,
        AutoRandomOn700OffAutoRandomOn350Off = 3,
    }

    /// <summary> Register 5, bits 8 and 9: VOUT polarity on a fault. </summary>
    public enum UpDown
    {
        [Description("вниз")]
        Down = 0,
        [Description("вверх")]
        Up = 1,
    }

    /// <summary> Register 5, bits 3..5: over-scale limit code. </summary>
    public enum HL { HL0, HL1, HL2, HL3, HL4, HL5, HL6, HL7 }

    /// <summary> Register 5, bits 0..2: under-scale limit code. </summary>
    public enum LL { LL0, LL1, LL2, LL3, LL4, LL5, LL6, LL7 }

    /// <summary> Register 6, bits 2..3: temperature ADC PGA gain. </summary>
    public enum TempAdcPgaGain
    {
        [Value(1)] G1 = 0,
        [Value(2)] G2 = 1,
        [Value(4)] G4 = 2,
        [Value(8)] G8 = 3,
    }

    /// <summary> Register 6, bits 4..5: temperature ADC input mux. </summary>
    public enum M { M0, M1, M2, M3 }

    /// <summary> Register 6, bits 6..7: temperature ADC external reference. </summary>
    public enum TempAdcExtRef
    {
        [Description("VSA")]
        VSA = 0,
        [Description("VEXC")]
        VEXC = 1,
        [Description("VREF")]
        VREF = 2,
        [Description("VREF")]
        VREF2 = 3,
    }

    /// <summary> Register 6, bits 0..1 (Register6.R): temperature ADC resolution. </summary>
    public enum AdcPgaResolution
    {
        Res10 = 0,
        Res12 = 1,
        Res14 = 2,
        Res16 = 3,
    }

    public static class Tools
    {
        /// <summary> The item with the smallest key. </summary>
        public static T MinItem<T>(IEnumerable<T> items, Func<T, double> key)
        {
            return items.OrderBy(key).First();
        }

        /// <summary>
        /// Of the items whose value is not less than the wanted one (key = wanted - value not
        /// positive), the one nearest to it; when there is none, the item with the largest value.
        /// </summary>
        public static T MinItemMoreValue<T>(IEnumerable<T> items, Func<T, double> key)
        {
            var list = items.ToList();
            var notLess = list.Where(i => key(i) <= 0).ToList();
            return notLess.Count > 0 ? notLess.OrderBy(key).Last() : MinItem(list, key);
        }
    }
}
