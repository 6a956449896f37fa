/*
 * Sets up one calibration profile on the shared calculator base. The constructor fills in supply
 * and reference voltages, the V0min to V0max input span, output levels, register defaults and mode
 * flags. It then stores delegates that turn those fields into offset and gain values. The
 * delegates capture the object, so they read V0min, V0max and G0 when called, not when built. Two
 * properties report fixed power and output modes.
 */
using BaseSensor_ns;
using Oblador.Instrument;

namespace Oblador.AnalogCalibrator
{
    /// <summary>
    /// 097.EC.05.010 
    /// железо PGA 309 (на длину 100 мм).
    /// </summary>
	public class ErrorCalc : PgaCalculatorBase, ICalculator
    {
        public ErrorCalc()
			:base(false)
        {
            calcTempPointCalc = 2; // +10C

            Rt = 499.0d;

            Vsa = 3.3d;
            // Vsa must be assigned first, because Vref copies it and Vzmax becomes 3.3 - 0.12 =
            // 3.18.
            Vref = Vsa;
            V0min = 0.33958;
            V0max = 2.03796;
            Vzmin = 0.11d;
            Vzmax = Vsa - 0.12;
            OUT0nom = 0.4d;
            OUTmnom = 2d;
            OUT0nomReal = 0.4d;
            OUTmnomReal = 2d;
            Kout = 0.94207;

            reg3DefaultValue = 0;
            reg4DefaultValue = 0x7000;
            reg6DefaultValue = 0x2480;

            DeviceType = DeviceType.PGA309new;
            useLoopG0 = true;
            isProporc = true;
            isCanNelin = true;

            calcVz = (Gf, Gpga, V0, dV0) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * Gpga));
            calcVzlin = (Gf, Gpga, V0, dV0, Klin, Vexc) => (0.001 * (1000 * V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * V0min / Vexc) * Gpga));

            calcGf = (Gpga, G0, Vd) => (1000d * (V0max - V0min) / (Vd * G0 * Gpga));
            calcGflin = (Gpga, G0, Vd, dV0, V0, Klin, Vexc) => (1000d * (V0max - V0min) / ((((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc))) * G0 * Gpga));

            // V0max exceeds V0min here, so the span 1.69838 is positive without an absolute value;
            // Vd = 10 gives 1698.38 / 9 ≈ 188.7.
            calcGpgaG0 = (Vd) => (1000d * (V0max - V0min) / (Vd * 0.9d));
            calcGpgaG0lin = (Vd, V0, dV0, Klin, Vexc) => (1000 * (V0max - V0min) / (((Vd + V0 + dV0) * (1 + Klin * V0max / Vexc) - (V0 + dV0) * (1 + Klin * V0min / Vexc)) * 0.9d));

            calcdVz = (Gf, G0) => (V0max - V0min) / (4d * Gf * G0);
        }
        
		public SensorPower PowerType //тип питания
		{
            get
            {
                return SensorPower.Power5;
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

}
