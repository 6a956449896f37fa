/*
 * Declares the calculation contract for a sensor: settable output levels and the isCanNelin flag,
 * read-only device, power and output-mode descriptions, a preliminary calculation, and three step
 * methods that each return text.
 */
using BaseSensor_ns;
using Oblador.Instrument;
using System.Windows.Forms;

namespace Oblador.AnalogCalibrator
{
    public interface ICalculator
    {
        double OUTmnom { get; set; }
        double OUT0nomReal { get; set; }
        double OUTmnomReal { get; set; }
        bool isCanNelin { get; set; }


        DeviceType deviceType { get; }
        string DeviceTypeDescription { get; }
        SensorPower PowerType { get; }
        SensorOutputMode OutputMode { get; }

       

        void PriorCalc(ISensor data, bool isDVFromForm);//предварительные расчеты 
        /// <summary>
        /// Only Step1 takes both V0 and Vm plus tVsa, while Step2 and Step3 each take a single
        /// voltage and the temperature index.
        /// </summary>
        string Step1(ISensor data, double V0, double Vm, int TemperatureIndex, double tVsa);
        string Step2(ISensor data, double V0, int TemperatureIndex);
        string Step3(ISensor data, double V01, int TemperatureIndex);

    }
}
