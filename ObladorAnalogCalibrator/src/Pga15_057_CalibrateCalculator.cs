/*
 * Sets up the PGA calibration base for one ratiometric device type whose reference equals its 5 V
 * supply. The constructor fills a 0.5..4.5 V window, register defaults and flags, then installs
 * delegates that derive gains and offsets from that span. Because the lambdas capture this, any
 * later change to V0min or V0max changes what they compute.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga15_057_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga15_057_CalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;

            this.Rt = 499;

            this.Vsa = 5;
            // This must follow the assignment to Vsa, or Vref takes the previous value of Vsa.
            this.Vref = this.Vsa;
            this.V0min = 0.5;
            this.V0max = 4.5;
            this.Vzmin = 0.11;
            // This evaluates to 5 - 0.12 = 4.88.
            this.Vzmax = this.Vsa - 0.12;

            this.OUT0nom = 0.5;
            this.OUTmnom = 4.5;
            this.OUT0nomReal = 0.5;
            this.OUTmnomReal = 4.5;
            // The V0 span and the OUT span are both 4, so the commented ratio gives exactly 1.
            this.Kout = 1;// (OUTmnom - OUT0nom) / (Gout.V[l] - Gout.V[0]);
            this.reg3DefaultValue = 0x00000000; //0x0
            this.reg4DefaultValue = 0x00007000; //0x7000
            this.reg6DefaultValue = 0x00002480; //0x2480

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR15_057;

            this.useLoopG0 = true;
            this.isProporc = true;
            this.isCanNelin = true;


            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * Gpga));



            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * this.V0min / Vexc) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => 1000 * (this.V0max - this.V0min) / (Vd * G0 * Gpga));

            // With Klin = 0, the bracketed difference reduces to Vd and the result equals calcGf.
            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * G0 * Gpga));

            this.calcGpgaG0 = (Vd => 1000 * (this.V0max - this.V0min) / (Vd * 0.9));

            this.calcGpgaG0lin = ((Vd, V0, dV0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * 0.9));

            // For example, a span of 4 with Gf = 2 and G0 = 10 gives 4 / 80 = 0.05.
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
