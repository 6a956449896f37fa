/*
 * Sets up the PGA calibration base for one device type with a 4–20 output and a supply voltage
 * equal to its 4.096 V reference. Unlike the sibling 4–20 calculator with the same Kout, it sets
 * no resistor values. The constructor fills the V0 window and register defaults, then installs
 * delegates that derive gains and offsets from the V0 span. The lambdas read V0min and V0max when
 * they are invoked.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga420dephCalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga420dephCalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;
            this.Rt = 759;
            this.Vref = 4.096;
            // Vref must already be set, because this line copies its current value.
            this.Vsa = this.Vref;
            this.V0min = 0.55034;
            this.V0max = 3.28322;
            this.Vzmin = 0.1;
            this.Vzmax = this.Vref;
            this.OUT0nom = 4;
            this.OUTmnom = 20;
            this.OUT0nomReal = 4;
            this.OUTmnomReal = 20;
            // The span here is 3.28322 - 0.55034 = 2.73288, and 16 / 2.73288 ≈ 5.8546 also fits
            // this window.
            this.Kout = 5.8546;// (OUTmnom - OUT0nom) / (Gout.V[l] - Gout.V[0]);
            this.reg3DefaultValue = 0x00000100;	//0x100
            this.reg4DefaultValue = 0x00007000;	//0x7000
            this.reg6DefaultValue = 0x0000040A;	//0x40A

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR13_deph;

            this.useLoopG0 = true;
            this.isProporc = false;
            this.isCanNelin = true;


            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * Gpga));



            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * this.V0min / Vexc) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => 1000 * (this.V0max - this.V0min) / (Vd * G0 * Gpga));

            // With Klin = 0, the bracketed difference reduces to Vd and this equals calcGf.
            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * G0 * Gpga));

            this.calcGpgaG0 = (Vd => 1000 * (this.V0max - this.V0min) / (Vd * 0.9));

            this.calcGpgaG0lin = ((Vd, V0, dV0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * 0.9));

            this.calcdVz = ((Gf, G0) => (this.V0max - this.V0min) / (4 * Gf * G0));
        }
        #endregion

        public Oblador.Instrument.SensorPower PowerType
        {
            get { return Oblador.Instrument.SensorPower.Power3_3_5_0; }
        }

        public Oblador.Instrument.SensorOutputMode OutputMode
        {
            get { return Oblador.Instrument.SensorOutputMode.Current_4_20; }
        }
    }
}
