/*
 * Sets up the PGA calibration base for one ratiometric device type whose reference equals its 3.3
 * V supply, with measured V0 limits and a nominal output of 0.4..2 V. The constructor fills these
 * limits, the output coefficient and register defaults, then installs delegates driven by the V0
 * span. The lambdas read V0min and V0max on each call, so Kout and the delegates depend on the
 * same pair of fields.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga15_058_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga15_058_CalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;

            this.Rt = 499;

            this.Vsa = 3.3;
            // This line depends on Vsa being assigned just above it.
            this.Vref = this.Vsa;
            this.V0min = 0.33958;
            this.V0max = 2.03796;
            this.Vzmin = 0.11;
            this.Vzmax = this.Vsa - 0.12;

            this.OUT0nom = 0.4;
            this.OUTmnom = 2;
            this.OUT0nomReal = 0.4;
            this.OUTmnomReal = 2;
            // The formula evaluates to 1.6 / (2.03796 - 0.33958) = 1.6 / 1.69838 ≈ 0.94207.
            this.Kout = 0.94207;// (OUTmnom - OUT0nom) / (Gout.V[l] - Gout.V[0]);
            this.reg3DefaultValue = 0x00000000; //0x0
            this.reg4DefaultValue = 0x00007000; //0x7000
            this.reg6DefaultValue = 0x00002480; //0x2480

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR15_058;

            this.useLoopG0 = true;
            this.isProporc = true;
            this.isCanNelin = true;


            // G0 here is the instance member read at call time, not a parameter.
            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * Gpga));



            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * this.V0min / Vexc) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => 1000 * (this.V0max - this.V0min) / (Vd * G0 * Gpga));

            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * G0 * Gpga));

            // For example, Vd = 20 gives 1698.38 / 18 ≈ 94.35.
            this.calcGpgaG0 = (Vd => 1000 * (this.V0max - this.V0min) / (Vd * 0.9));

            this.calcGpgaG0lin = ((Vd, V0, dV0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * 0.9));

            this.calcdVz = ((Gf, G0) => (this.V0max - this.V0min) / (4 * Gf * G0));
        }
        #endregion

            public Oblador.Instrument.SensorPower PowerType
        {
            get { return Oblador.Instrument.SensorPower.Power1_2_5_3_3; }
        }

        public Oblador.Instrument.SensorOutputMode OutputMode
        {
            get { return Oblador.Instrument.SensorOutputMode.VoltageRatiometric; }
        }
    }
}
