/*
 * Sets up the PGA calibration base for one ratiometric voltage-output device type with a 3.3 V
 * supply. The constructor fills fixed windows, the output coefficient and register defaults, then
 * installs delegates that derive gains and offsets from the V0min..V0max span. The lambdas read
 * V0min and V0max when they are invoked, not when they are built, so changing either field later
 * changes every result.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga15_051_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga15_051_CalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;

            this.Rt = 499;

            this.Vsa = 3.3;
            this.Vref = 2.5;
            this.V0min = 0.34559;
            this.V0max = 2.07145;
            this.Vzmin = 0.1;
            this.Vzmax = this.Vref;

            this.OUT0nom = 0.4;
            this.OUTmnom = 2;
            this.OUT0nomReal = 0.4;
            this.OUTmnomReal = 2;
            // The formula evaluates to 1.6 / (2.07145 - 0.34559) = 1.6 / 1.72586 ≈ 0.92707.
            // Recompute it whenever V0min or V0max change.
            this.Kout = 0.92707;// (OUTmnom - OUT0nom) / (Gout.V[l] - Gout.V[0]);

            this.reg3DefaultValue = 0x00000300; //0x300
            this.reg4DefaultValue = 0x00007000; //0x7000
            this.reg6DefaultValue = 0x00002400; //0x2400

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR15_051;

            this.useLoopG0 = true;
            this.isProporc = false;
            this.isCanNelin = true;


            // Here G0 is the instance member, not a lambda parameter, so its value is read at call
            // time. In the Gf delegates, by contrast, G0 is passed in.
            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * Gpga));



            // When Klin = 0, the factor (1 + Klin * V0min / Vexc) becomes 1 and the result equals
            // calcVz.
            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * this.V0min / Vexc) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => 1000 * (this.V0max - this.V0min) / (Vd * G0 * Gpga));

            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * G0 * Gpga));

            this.calcGpgaG0 = (Vd => 1000 * (this.V0max - this.V0min) / (Vd * 0.9));

            this.calcGpgaG0lin = ((Vd, V0, dV0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * 0.9));

            // The span is 1.72586. For example, Gf = 2 and G0 = 10 give 1.72586 / 80 ≈ 0.02157.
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
