/*
 * Six calibration profiles share one shape: each constructor sets resistor and voltage values, an
 * input span from V0min to V0max, nominal and real output levels, register defaults and mode
 * flags. It then stores offset and gain delegates that read those fields whenever they run. In
 * every profile V0min is above V0max, so the gain delegates take Math.Abs of the span while
 * calcdVz keeps its negative sign. Each lin delegate adds a 1 + Klin * V / Vexc correction and
 * equals its plain form when Klin is 0. All six report the same fixed power and output modes.
 */
using System;
using BaseSensor_ns;
using Oblador.Instrument;

namespace Oblador.AnalogCalibrator
{
    /// <summary>
    /// 13.078.0545V сенсор (датчик перемещения с выходом 0,5-4,5 В)
    /// </summary>
    public class Pga13_078_0545V_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        /// <summary>
        /// Assignments run top to bottom. Vsa and Kout copy Vref at the moment they run, whereas
        /// the delegates read fields only when invoked, so reordering matters for the former but
        /// not the latter.
        /// </summary>
        public Pga13_078_0545V_CalibrateCalculator() : base(true)
        {
            calcTempPointCalc = 17; // +40C

            R0 = 9999999.0d;
            RD1 = 9999999.0d;
            RD2 = 9999999.0d;
            Rt = 499.0d;

            Vref = 4.096d;
            Vsa = Vref;
            V0min = 4.00648;
            V0max = 1.33981;
            Vzmin = 0.1d;
            Vzmax = Vref;
            OUT0nom = 0.5d;
            OUTmnom = 4.5d;
            OUT0nomReal = 0.5d;
            OUTmnomReal = 4.5d;
            // Computed once from the current Vref: 1.5893 * 4.096 - 1.5 ≈ 5.0098.
            Kout = 1.5893d * Vref - 1.5d;

            reg3DefaultValue = 256;
            reg4DefaultValue = 2048;
            reg6DefaultValue = 9216;

            DeviceType = DeviceType.OBLADOR13_078_0545V;
            useLoopG0 = true;
            isProporc = false;
            isCanNelin = true;

            // G0 is not a lambda parameter, so the object's current G0 is used. Example: Gf * G0 =
            // 10, V0 + dV0 = 2, Gpga = 4 gives 0.001 * (400.648 - 8) ≈ 0.3926.
            calcVz = (Gf, Gpga, V0, dV0) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * Gpga));
            // Differs from calcVz only by scaling the V0 + dV0 term with 1 + Klin * V0min / Vexc;
            // with Klin = 0 both return the same value.
            calcVzlin = (Gf, Gpga, V0, dV0, Klin, Vexc) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * V0min / Vexc) * Gpga));

            // Math.Abs keeps the gain positive although V0min exceeds V0max: |1.33981 - 4.00648| =
            // 2.66667, so Vd = 10, G0 = 2, Gpga = 4 give 2666.67 / 80 ≈ 33.33.
            calcGf = (Gpga, G0, Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * G0 * Gpga));
            // The full-scale bracket uses V0max and the zero bracket V0min, as in calcGpgaG0lin.
            calcGflin = (Gpga, G0, Vd, dV0, V0, Klin, Vexc) => (1000d * Math.Abs(V0max - V0min) / ((((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc))) * G0 * Gpga));

            // Combined gain from the span and Vd only; Vd = 10 gives 2666.67 / 9 ≈ 296.3.
            calcGpgaG0 = (Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * 0.9d));
            // The second bracket uses V0min, so V0 and dV0 do not cancel here.
            calcGpgaG0lin = (Vd, V0, dV0, Klin, Vexc) => (1000 * Math.Abs(V0max - V0min) / (((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc)) * 0.9d));

            // Unlike the gain delegates, this keeps the sign of V0max - V0min, which is negative
            // in this profile: Gf * G0 = 10 gives -2.66667 / 40 ≈ -0.0667.
            calcdVz = (Gf, G0) => (V0max - V0min) / (4d * Gf * G0);
        }

        /// <summary>
        /// Fixed value that ignores every field set in the constructor.
        /// </summary>
        public SensorPower PowerType //тип питания
        {
            get
            {
                return SensorPower.Power0_0027_15_0544_5V;
            }
        }

        public SensorOutputMode OutputMode //выход
        {
            get
            {
                return SensorOutputMode.I2C;
            }
        }
    }

    /// <summary>
    /// 13.078.15V сенсор (датчик наклона в плоскости с выходом 1-5 В)
    /// </summary>
    public class Pga13_078_15V_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        public Pga13_078_15V_CalibrateCalculator() : base(true)
        {
            calcTempPointCalc = 17; // +40C

            R0 = 9999999.0d;
            RD1 = 9999999.0d;
            RD2 = 9999999.0d;
            Rt = 499.0d;

            Vref = 4.096d;
            Vsa = Vref;
            // Same voltages, registers and delegates as the 0.5-4.5 V profile. Only this span
            // (3.67314 to 1.00648) and the 1-5 V output levels differ, and Kout again evaluates to
            // about 5.0098.
            V0min = 3.67314d;
            V0max = 1.00648d;
            Vzmin = 0.1d;
            Vzmax = Vref;
            OUT0nom = 1d;
            OUTmnom = 5d;
            OUT0nomReal = 1d;
            OUTmnomReal = 5d;
            Kout = 1.5893d*Vref - 1.5d;

            reg3DefaultValue = 256;
            reg4DefaultValue = 2048;
            reg6DefaultValue = 9216;

            DeviceType = DeviceType.OBLADOR13_078_15V;
            useLoopG0 = true;
            isProporc = false;
            isCanNelin = true;

            calcVz = (Gf, Gpga, V0, dV0) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * Gpga));
            calcVzlin = (Gf, Gpga, V0, dV0, Klin, Vexc) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * V0min / Vexc) * Gpga));

            calcGf = (Gpga, G0, Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * G0 * Gpga));
            // With Klin = 0 the denominator collapses to Vd * G0 * Gpga, so the result matches
            // calcGf. A nonzero Klin scales the full-scale term by V0max and the zero term by
            // V0min.
            calcGflin = (Gpga, G0, Vd, dV0, V0, Klin, Vexc) => (1000d * Math.Abs(V0max - V0min) / ((((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc))) * G0 * Gpga));

            calcGpgaG0 = (Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * 0.9d));
            calcGpgaG0lin = (Vd, V0, dV0, Klin, Vexc) => (1000 * Math.Abs(V0max - V0min) / (((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc)) * 0.9d));

            // Span 1.00648 - 3.67314 = -2.66666, the same as in the 0.5-4.5 V profile, so this
            // value matches it for equal Gf and G0.
            calcdVz = (Gf, G0) => (V0max - V0min) / (4d * Gf * G0);
        }
        
        public SensorPower PowerType //тип питания
        {
            get
            {
                return SensorPower.Power0_0027_15_0544_5V;
            }
        }

        public SensorOutputMode OutputMode //выход
        {
            get
            {
                return SensorOutputMode.I2C;
            }
        }
    }

    /// <summary>
    /// 13.078.05V (датчик направления в плоскости с выходом 0,5-5 В)
    /// </summary>
    public class Pga13_078_05V_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        public Pga13_078_05V_CalibrateCalculator() : base(true)
        {
            calcTempPointCalc = 17; // +40C

            R0 = 9999999.0d;
            RD1 = 9999999.0d;
            RD2 = 9999999.0d;
            Rt = 499.0d;

            Vref = 4.096d;
            Vsa = Vref;
            V0min = 4.33981d;
            V0max = 1.00648d;
            Vzmin = 0.1d;
            Vzmax = Vref;
            OUT0nom = 0.5d;
            OUTmnom = 5d;
            // OUT0nomReal is 0 while OUT0nom is 0.5, so the two zero-level fields hold different
            // values in this profile.
            OUT0nomReal = 0d;
            OUTmnomReal = 5d;
            Kout = 1.5893d * Vref - 1.5d;

            reg3DefaultValue = 256;
            reg4DefaultValue = 2048;
            reg6DefaultValue = 9216;

            DeviceType = DeviceType.OBLADOR13_078_05V;
            useLoopG0 = true;
            isProporc = false;
            isCanNelin = true;

            calcVz = (Gf, Gpga, V0, dV0) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * Gpga));
            calcVzlin = (Gf, Gpga, V0, dV0, Klin, Vexc) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * V0min / Vexc) * Gpga));

            calcGf = (Gpga, G0, Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * G0 * Gpga));
            calcGflin = (Gpga, G0, Vd, dV0, V0, Klin, Vexc) => (1000d * Math.Abs(V0max - V0min) / ((((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc))) * G0 * Gpga));

            calcGpgaG0 = (Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * 0.9d));
            // Example with V0 + dV0 = 0, Vd = 10, Klin = 0.1, Vexc = 4.096: the denominator is 10
            // * (1 + 0.100648 / 4.096) * 0.9 ≈ 9.2211, so the result is 3333.33 / 9.2211 ≈ 361.5,
            // below the 370.4 that Klin = 0 gives.
            calcGpgaG0lin = (Vd, V0, dV0, Klin, Vexc) => (1000 * Math.Abs(V0max - V0min) / (((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc)) * 0.9d));

            // The divisor is 6.6666666667 here instead of 4: span 1.00648 - 4.33981 = -3.33333
            // with Gf * G0 = 10 gives -3.33333 / 66.667 ≈ -0.05.
            calcdVz = (Gf, G0) => (V0max - V0min) / (6.6666666667d * Gf * G0);
        }

        public SensorPower PowerType //тип питания
        {
            get
            {
                return SensorPower.Power0_0027_15_0544_5V;
            }
        }

        public SensorOutputMode OutputMode //выход
        {
            get
            {
                return SensorOutputMode.I2C;
            }
        }

    }

    /// <summary>
    /// 13.078.16V сенсор (3D наклономер с выходом 0-6 В)
    /// </summary>
    public class Pga13_078_16V_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        public Pga13_078_16V_CalibrateCalculator() : base(true)
        {
            calcTempPointCalc = 17; // +40C

            R0 = 9999999.0d;
            RD1 = 9999999.0d;
            RD2 = 9999999.0d;
            Rt = 499.0d;

            Vref = 4.096d;
            Vsa = Vref;
            V0min = 3.67314d;
            // This V0max widens the span to 3.33333, so for equal inputs the gain delegates return
            // 1.25 times the 1-5 V profile's values (3.33333 / 2.66666).
            V0max = 0.33981;
            Vzmin = 0.1d;
            Vzmax = Vref;
            OUT0nom = 1d;
            OUTmnom = 6d;
            OUT0nomReal = 1d;
            OUTmnomReal = 6d;
            Kout = 1.5893d * Vref - 1.5d;

            reg3DefaultValue = 256;
            reg4DefaultValue = 2048;
            reg6DefaultValue = 9216;

            DeviceType = DeviceType.OBLADOR13_078_16V;
            useLoopG0 = true;
            isProporc = false;
            isCanNelin = true;

            calcVz = (Gf, Gpga, V0, dV0) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * Gpga));
            calcVzlin = (Gf, Gpga, V0, dV0, Klin, Vexc) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * V0min / Vexc) * Gpga));

            calcGf = (Gpga, G0, Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * G0 * Gpga));
            calcGflin = (Gpga, G0, Vd, dV0, V0, Klin, Vexc) => (1000d * Math.Abs(V0max - V0min) / ((((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc))) * G0 * Gpga));

            calcGpgaG0 = (Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * 0.9d));
            calcGpgaG0lin = (Vd, V0, dV0, Klin, Vexc) => (1000 * Math.Abs(V0max - V0min) / (((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc)) * 0.9d));

            // Divisor 4, as in the 0.5-4.5 V and 1-5 V profiles: Gf * G0 = 10 gives -3.33333 / 40
            // ≈ -0.0833.
            calcdVz = (Gf, G0) => (V0max - V0min) / (4d * Gf * G0);
        }
        
        public SensorPower PowerType //тип питания
        {
            get
            {
                return SensorPower.Power0_0027_15_0544_5V;
            }
        }

        public SensorOutputMode OutputMode //выход
        {
            get
            {
                return SensorOutputMode.I2C;
            }
        }
       
    }

    /// <summary>
    /// 13.078.010V сенсор (датчик линейного перемещения, 3 датчика Холла в фазе 120 град, выход 0-10 В)
    /// </summary>
    public class Pga13_078_010V_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        public Pga13_078_010V_CalibrateCalculator() : base(true)
        {
            calcTempPointCalc = 17; // +40C

            R0 = 9999999.0d;
            RD1 = 9999999.0d;
            RD2 = 9999999.0d;
            Rt = 499.0d;

            Vref = 4.096d;
            Vsa = Vref;
            V0min = 3.29258d;
            // Span 0.64771 - 3.29258 = -2.64487; the gain delegates use 2.64487, e.g. calcGpgaG0
            // with Vd = 10 gives 2644.87 / 9 ≈ 293.9.
            V0max = 0.64771d;
            Vzmin = 0.1d;
            Vzmax = Vref;
            OUT0nom = 1d;
            OUTmnom = 10d;
            // As in the 0.5-5 V profile, OUT0nomReal (0) differs from OUT0nom (1).
            OUT0nomReal = 0d;
            OUTmnomReal = 10d;
            // Uses its own coefficients: 3.0393 * 4.096 - 3.7809 ≈ 8.668, read from Vref as set
            // above.
            Kout = 3.0393d * Vref - 3.7809d;

            reg3DefaultValue = 256;
            reg4DefaultValue = 2048;
            reg6DefaultValue = 9216;

            DeviceType = DeviceType.OBLADOR13_078_010V;
            useLoopG0 = true;
            isProporc = false;
            isCanNelin = true;

            calcVz = (Gf, Gpga, V0, dV0) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * Gpga));
            calcVzlin = (Gf, Gpga, V0, dV0, Klin, Vexc) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * V0min / Vexc) * Gpga));

            calcGf = (Gpga, G0, Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * G0 * Gpga));
            calcGflin = (Gpga, G0, Vd, dV0, V0, Klin, Vexc) => (1000d * Math.Abs(V0max - V0min) / ((((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc))) * G0 * Gpga));

            calcGpgaG0 = (Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * 0.9d));
            calcGpgaG0lin = (Vd, V0, dV0, Klin, Vexc) => (1000 * Math.Abs(V0max - V0min) / (((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc)) * 0.9d));

            // The divisor is close to the 0.5-5 V profile's, with one more digit: -2.64487 /
            // (6.66666666667 * 10) ≈ -0.0397 for Gf * G0 = 10.
            calcdVz = (Gf, G0) => (V0max - V0min) / (6.66666666667d * Gf * G0);
        }

        public SensorPower PowerType //тип питания
        {
            get
            {
                return SensorPower.Power0_0027_15_0544_5V;
            }
        }

        public SensorOutputMode OutputMode //выход
        {
            get
            {
                return SensorOutputMode.I2C;
            }
        }

    }

    /// <summary>
    /// 13.0545V сенсор (выход 0,5-4,5 В)
    /// </summary>
    public class Pga13_0545V_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        public Pga13_0545V_CalibrateCalculator() : base(true)
        {
            calcTempPointCalc = 17; // +40C

            R0 = 9999999.0d;
            RD1 = 9999999.0d;
            RD2 = 9999999.0d;
            Rt = 759.0d;

            Vref = 4.096d;
            // Vsa is set on its own rather than copied from Vref, so here Vsa (5) and Vzmax (Vref,
            // 4.096) differ.
            Vsa = 5d;
            V0min = 2.958d;
            V0max = 0.666d;
            Vzmin = 0.1d;
            Vzmax = Vref;
            OUT0nom = 0.5d;
            OUTmnom = 4.5d;
            OUT0nomReal = 0.5d;
            OUTmnomReal = 4.5d;
            // Gives 0.5 * 4.096 - 1.7452 = 0.3028, far smaller than the ≈ 5.01 of the 13.078
            // profiles.
            Kout = 0.5d * Vref - 1.7452d;

            // The reg3 and reg6 defaults differ from the other profiles in this file (1280 vs 256,
            // 9280 vs 9216), while reg4 stays 2048.
            reg3DefaultValue = 1280;
            reg4DefaultValue = 2048;
            reg6DefaultValue = 9280;

            DeviceType = DeviceType.OBLADOR13_0545V;
            useLoopG0 = true;
            isProporc = false;
            isCanNelin = true;

            calcVz = (Gf, Gpga, V0, dV0) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * Gpga));
            calcVzlin = (Gf, Gpga, V0, dV0, Klin, Vexc) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * V0min / Vexc) * Gpga));

            // Span |0.666 - 2.958| = 2.292, so Vd = 10, G0 = 2, Gpga = 4 give 2292 / 80 = 28.65.
            calcGf = (Gpga, G0, Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * G0 * Gpga));
            calcGflin = (Gpga, G0, Vd, dV0, V0, Klin, Vexc) => (1000d * Math.Abs(V0max - V0min) / ((((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc))) * G0 * Gpga));

            calcGpgaG0 = (Vd) => (1000d * Math.Abs(V0max - V0min) / (Vd * 0.9d));
            calcGpgaG0lin = (Vd, V0, dV0, Klin, Vexc) => (1000 * Math.Abs(V0max - V0min) / (((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc)) * 0.9d));

            calcdVz = (Gf, G0) => (V0max - V0min) / (4d * Gf * G0);
        }

        public SensorPower PowerType //тип питания
        {
            get
            {
                return SensorPower.Power0_0027_15_0544_5V;
            }
        }

        /// <summary>
        /// Every profile in this file returns the same output mode and the same power value.
        /// </summary>
        public SensorOutputMode OutputMode //выход
        {
            get
            {
                return SensorOutputMode.I2C;
            }
        }

    }
}
