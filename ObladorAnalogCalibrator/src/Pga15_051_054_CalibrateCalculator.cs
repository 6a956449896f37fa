/*
 * Sets up the shared PGA calibration base for one ratiometric voltage-output device type with a
 * 3.3 V supply and a 2.5 V reference. The constructor fills fixed voltage windows and register
 * defaults, then installs the formula delegates that the base class calls. Every delegate here
 * uses fixed constants and ignores G0, Klin and Vexc, so each linearised delegate returns the same
 * value as its plain counterpart.
 */
namespace Oblador.AnalogCalibrator
{
    public class Pga15_051_054_CalibrateCalculator : PgaCalculatorBase, ICalculator
    {
        #region Методы
        public Pga15_051_054_CalibrateCalculator()
            : base(false)
        {
            this.calcTempPointCalc = 17;

            this.Rt = 499;

            this.Vsa = 3.3;
            this.Vref = 2.5;
            this.V0min = 0.4;
            this.V0max = 2;
            this.Vzmin = 0.1;
            // This assignment must come after Vref is set; otherwise it copies the earlier value
            // of Vref instead of 2.5.
            this.Vzmax = this.Vref;

            this.OUT0nom = 0.4;
            this.OUTmnom = 2;
            this.OUT0nomReal = 0.4;
            this.OUTmnomReal = 2;
            this.Kout = 0;

            this.reg3DefaultValue = 0x00000300; //0x300
            this.reg4DefaultValue = 0x00007000; //0x7000
            this.reg6DefaultValue = 0x00002400; //0x2400

            this.DeviceType = BaseSensor_ns.DeviceType.OBLADOR15_051_054;

            this.useLoopG0 = false;
            this.isProporc = false;
            this.isCanNelin = false;


            // No G0 enters this formula. For example, Gf = 2, Gpga = 100 and V0 + dV0 = 0.5 give
            // 0.001 * (110 - 50) = 0.06.
            this.calcVz = ((Gf, Gpga, V0, dV0) => 0.001 * (220 / Gf - (dV0 + V0) * Gpga));

            this.calcVzlin = ((Gf, Gpga, V0, dV0, Klin, Vexc) => 0.001 * (220 / Gf - (dV0 + V0) * Gpga));

            this.calcGf = ((Gpga, G0, Vd) => 785 / (Vd * Gpga));

            this.calcGflin = ((Gpga, G0, Vd, dV0, V0, Klin, Vexc) => 785 / (Vd * Gpga));

            this.calcGpgaG0 = (Vd => 785 / (Vd * 0.9));

            this.calcGpgaG0lin = ((Vd, V0, dV0, Klin, Vexc) => 785 / (Vd * 0.9));

            this.calcdVz = ((Gf, G0) => 0.19 / Gf);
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
