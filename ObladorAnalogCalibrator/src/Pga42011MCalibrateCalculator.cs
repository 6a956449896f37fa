/*
 * Sets up the PGA calibration base for one device type with a 4–20 output, a 4.096 V reference and
 * a supply voltage equal to that reference. The constructor fills the V0 window, the output
 * coefficient and register defaults, then installs delegates that derive gains and offsets from
 * the 2.848 V span between V0min and V0max. The lambdas read these fields at call time, and the
 * power type and output mode are reported as constants.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga42011MCalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga42011MCalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;
            this.Rt = 759;
            this.Vref = 4.096;
            // Vref must be assigned before this line, because Vsa copies its current value.
            this.Vsa = this.Vref;
            this.V0min = 0.712;
            this.V0max = 3.56;
            this.Vzmin = 0.1;
            this.Vzmax = this.Vref;
            // The 4..20 window here matches the Current_4_20 mode reported by OutputMode.
            this.OUT0nom = 4;
            this.OUTmnom = 20;
            this.OUT0nomReal = 4;
            this.OUTmnomReal = 20;
            // 16 / 2.848: the other SG4250 boards' 5.8546 fits their 2.733 V window, not this one.
            this.Kout = 5.61798;// (OUTmnom - OUT0nom) / (Gout.V[l] - Gout.V[0]);
            this.reg3DefaultValue = 0x00000100;	//0x100
            this.reg4DefaultValue = 0x00007000;	//0x7000
            this.reg6DefaultValue = 0x0000040A;	//0x40A

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR;

            this.useLoopG0 = true;
            this.isProporc = false;
            this.isCanNelin = false;


            // G0 is read from the instance at call time, because the lambda has no parameter of
            // that name.
            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * Gpga));



            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (1000 * this.V0min / (Gf * G0) - (dV0 + V0) * (1 + Klin * this.V0min / Vexc) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => 1000 * (this.V0max - this.V0min) / (Vd * G0 * Gpga));

            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => 1000 * (this.V0max - this.V0min) / (((Vd + V0 + dV0) * (1 + Klin * this.V0max / Vexc) - (V0 + dV0) * (1 + Klin * this.V0min / Vexc)) * G0 * Gpga));

            // For example, Vd = 20 gives 2848 / 18 ≈ 158.22.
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
