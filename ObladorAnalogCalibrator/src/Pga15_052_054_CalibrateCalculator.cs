/*
 * Sets up the PGA calibration base for one ratiometric voltage-output device type with a 5 V
 * supply and a 4.096 V reference. The constructor fills fixed windows and register defaults, then
 * installs formula delegates built only from fixed constants. G0, Klin and Vexc never enter these
 * formulas, so the linearised delegates give the same results as the plain ones.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga15_052_054_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga15_052_054_CalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;

            this.Rt = 499;

            this.Vsa = 5;
            this.Vref = 4.096;
            this.V0min = 0.5; //ДХ = 4.5 - 0.5 = 4
            this.V0max = 4.5;
            this.Vzmin = 0.1;
            // This line relies on Vref already being 4.096, so it must stay below the assignment
            // to Vref.
            this.Vzmax = this.Vref;

            this.OUT0nom = 0.5;
            this.OUTmnom = 4.5;
            this.OUT0nomReal = 0.5;
            this.OUTmnomReal = 4.5;
            this.Kout = 0;

            // This value is 0x100 here, while the 3.3 V boards with a 2.5 V reference use 0x300.
            this.reg3DefaultValue = 0x00000100; //0x100
            this.reg4DefaultValue = 0x00007000; //0x7000
            this.reg6DefaultValue = 0x00002400; //0x2400

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR15_052_054;

            this.useLoopG0 = false;
            this.isProporc = false;
            this.isCanNelin = false;


            // For example, Gf = 3, Gpga = 100 and V0 + dV0 = 0.5 give 0.001 * (100 - 50) = 0.05.
            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (300 / Gf - (dV0 + V0) * Gpga));

            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (300 / Gf - (dV0 + V0) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => 1944 / (Vd * Gpga));

            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => 1944 / (Vd * Gpga));

            // For example, Vd = 20 gives 1944 / 18 = 108.
            this.calcGpgaG0 = (Vd => 1944 / (Vd * 0.9));

            this.calcGpgaG0lin = ((Vd, V0, dV0, Klin, Vexc) => 1944 / (Vd * 0.9));

            this.calcdVz = ((Gf, G0) => 0.486 / Gf);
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
