// Stand-in for the maker's Oblador.Instrument library (not in this repository): what a calibration
// bench ("ARM") offers to the calibrator, and the supply and output kinds the calculators name.

namespace Oblador.Instrument
{
    public enum SensorPower
    {
        Power5,
        Power0_0027_15_0544_5V,
        Power1_2_5_3_3,
        Power0_4_5_0_5,
        Power3_3_5_0
    }

    public enum SensorOutputMode
    {
        I2C,
        VoltageRatiometric,
        Current_4_20
    }

    public interface ICalibrateARM
    {
        /// <summary>
        /// The output of the selected sensor.
        /// </summary>
        float MeasureSelected();

        SensorOutputMode OutputMode { set; }

        /// <summary>
        /// Routes the output of the sensor to the monitoring meter.
        /// </summary>
        void MonitorOutput(int sensorIndex);
    }

    public interface IDigitPsiArm
    {
        /// <summary>
        /// Index (0-based) of the sensor the next measurements concern.
        /// </summary>
        int SelectedSensor { set; }

        SensorPower PowerVolts { set; }

        /// <summary>
        /// The supply voltage at the selected sensor's cable.
        /// </summary>
        float MeasurePowerFrmoCable();

        /// <summary>
        /// The reading in the selected sensor's supply circuit.
        /// </summary>
        double MeasurePower();
    }
}
