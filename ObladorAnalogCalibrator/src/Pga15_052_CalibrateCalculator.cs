/*
 * Sets up the PGA calibration base for one ratiometric voltage-output device type with a 5 V
 * supply, a 4.096 V reference and a 0.5..4.5 V nominal output. The constructor fills the V0
 * window, the output coefficient and register defaults, then installs delegates that scale gains
 * from the V0 span. The lambdas capture this, so V0min and V0max are read on every call.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga15_052_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga15_052_CalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;

            this.Rt = 499;

            this.Vsa = 5;
            this.Vref = 4.096;
            this.V0min = 0.33708;
            this.V0max = 4.81081;
            this.Vzmin = 0.1;
            this.Vzmax = this.Vref;

            this.OUT0nom = 0.5;
            this.OUTmnom = 4.5;
            this.OUT0nomReal = 0.5;
            this.OUTmnomReal = 4.5;
            // This equals (OUTmnom - OUT0nom) / (V0max - V0min) = 4 / 4.47373 ≈ 0.89411, so it
            // must be recomputed if the window changes.
            this.Kout = 0.89411;
            this.reg3DefaultValue = 0x00000100; //0x100
            this.reg4DefaultValue = 0x00007000; //0x7000
            this.reg6DefaultValue = 0x00002400; //0x2400

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR15_052;

            this.useLoopG0 = true;
            this.isProporc = false;
            this.isCanNelin = true;


            // G0 comes from the instance at call time, because the lambda has no parameter of that
            // name.
            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * Gpga));



            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * this.V0min / Vexc) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => (1000 * (this.V0max - this.V0min) / (Vd * G0 * Gpga)));

            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => (1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * G0 * Gpga)));

            // For example, Vd = 20 gives 1000 * 4.47373 / 18 ≈ 248.54.
            this.calcGpgaG0 = (Vd => (1000 * (this.V0max - this.V0min) / (Vd * 0.9)));
            
            // With Klin = 0, the denominator reduces to Vd * 0.9 and the result matches
            // calcGpgaG0.
            this.calcGpgaG0lin = ((Vd, V0, dV0, Klin, Vexc) => (1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * 0.9)));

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
