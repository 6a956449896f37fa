/*
 * Sets up the PGA calibration base for one ratiometric device type whose reference equals its 5 V
 * supply, with measured V0 limits and a nominal output of 0.5..4.5 V. The constructor fills those
 * limits, the output coefficient and register defaults, then installs delegates that derive gains
 * and offsets from the V0 span. Because the lambdas capture this, later edits to V0min or V0max
 * flow into every result.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga15_059_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga15_059_CalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;

            this.Rt = 499;

            this.Vsa = 5;
            // This must follow the assignment to Vsa, since it copies the value Vsa holds at that
            // point.
            this.Vref = this.Vsa;
            this.V0min = 0.32936;
            this.V0max = 4.72047;
            this.Vzmin = 0.11;
            this.Vzmax = this.Vsa - 0.12;

            this.OUT0nom = 0.5;
            this.OUTmnom = 4.5;
            this.OUT0nomReal = 0.5;
            this.OUTmnomReal = 4.5;
            // The formula evaluates to 4 / (4.72047 - 0.32936) = 4 / 4.39111 ≈ 0.91093.
            this.Kout = 0.91093;// (OUTmnom - OUT0nom) / (Gout.V[l] - Gout.V[0]);
            this.reg3DefaultValue = 0x00000000; //0x0
            this.reg4DefaultValue = 0x00007000; //0x7000
            this.reg6DefaultValue = 0x00002480; //0x2480

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR15_059;

            this.useLoopG0 = true;
            this.isProporc = true;
            this.isCanNelin = true;


            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * Gpga));



            // For example, Klin = 0.1 and Vexc = 5 scale the offset term by 1 + 0.1 * 0.32936 / 5
            // ≈ 1.00659. When Klin = 0, the result equals calcVz.
            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * this.V0min / Vexc) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => 1000 * (this.V0max - this.V0min) / (Vd * G0 * Gpga));

            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * G0 * Gpga));

            this.calcGpgaG0 = (Vd => 1000 * (this.V0max - this.V0min) / (Vd * 0.9));

            this.calcGpgaG0lin = ((Vd, V0, dV0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * 0.9));

            this.calcdVz = ((Gf, G0) => (this.V0max - this.V0min) / (4 * Gf * G0));
        }
        #endregion

        public Oblador.Instrument.SensorPower PowerType
        {
            get { return Oblador.Instrument.SensorPower.Power0_4_5_0_5; }
        }

        public Oblador.Instrument.SensorOutputMode OutputMode
        {
            get { return Oblador.Instrument.SensorOutputMode.VoltageRatiometric; }
        }
    }
}
