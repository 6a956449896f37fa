/*
 * Drives the Form2 sensor tool: the constructor hands the form delegates for reading, zero
 * correction, checks, Kkvz editing, serial control lines and sensor setup. initSensor has to run
 * first, since it binds the shared reader to the form's COM port and creates the PgaSensor every
 * operation receives. Operations run through Do inside a ProgressWorker; success redraws the form
 * with ShowData, and an exception clears the form and shows a message. ReadAll loads the sensor
 * and picks the calculator matching its deviceType, then pushes values to the view and to user
 * settings. Before writing, ResetZero and AutoCorrectZero check that a sensor has been read and
 * that the connected device reports the same TP number.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BaseSensor_ns;
using Oblador.AnalogCalibrator;
using Oblador.Controls;
using Oblador.Instrument;

namespace CorrectZeroPGAU
{
    class Presenter2
    {
        readonly Form2 View;

        List<ICalculator> CalculatorsList = new List<ICalculator>();

        Oblador.Instrument.ICalibrateARM arm;

        double currenttVsa;

        double neededValue;

        ICalculator calc;

        PgaSensor currentSens;

        ProgressWorker pw = new ProgressWorker();

        /// <summary>
        /// Returns the control-line states as [DTR, RTS] from the reader that Factory.GetReader
        /// returns when called without a port.
        /// </summary>
        public bool[] getStateOfCD()
        {
            IReader reader = Factory.GetReader();
            return new bool[2] {reader.isDTR, reader.isRTS};
        }

        public void setDTR(bool state)
        {
            IReader reader = Factory.GetReader();
            reader.setDTR = state;
        }

        public void setRTS(bool state)
        {
            IReader reader = Factory.GetReader();
            reader.setRTS = state;
        }

        /// <summary>
        /// Must run before any other operation: it binds the shared reader to the COM port chosen
        /// on the form and replaces the sensor that Do passes to every action.
        /// </summary>
        public void initSensor()
        {
            BaseMemory.setReader(Factory.GetReader(View.comPort));
            sensor = new PgaSensor(0);
        }

        /// <summary>
        /// Null until initSensor runs; every Do call hands this field to its action.
        /// </summary>
        PgaSensor sensor;

        public Presenter2(Form2 view)
        {
            View = view;
            View.ReadAll = ReadAll;
            View.AutoCorrectZero = AutoCorrectZero;
            View.tVsa = tVsa;
            View.neededVal = neededVal;
            View.checkNumTp = checkNumTp;
            View.checkZero = checkZero;
            View.ResetZero = ResetZero;
            View.redactKkvz = redactKkvz;
            View.initSens = initSensor;
            View.getStateOfCD = getStateOfCD;
            View.setDTR = setDTR;
            View.setRTS = setRTS;
        }

        /// <summary>
        /// ShowDialog blocks until the dialog closes, and the using block then disposes it. The
        /// dialog reads Kkvz through getKkvz and writes it through WriteKkvz, which goes through
        /// Do.
        /// </summary>
        private void redactKkvz()
        {
            using (CorrectKkvzForm ck = new CorrectKkvzForm())
            {
                ck.writeKkvz = WriteKkvz;
                ck.getKkvz = getKkvz;
                ck.ShowDialog();
            }
        }

        private void ResetZero()
        {
            Do(sens =>
            {
                // TpNumber 0 means nothing has been read from the device yet, so no write is
                // attempted.
                if (sens.TpNumber == 0)
                {
                    throw new Exception("Сначало надо прочитать данные с датчика");
                }
                // readNumTp asks the connected device for its TP number; a mismatch means the data
                // in memory came from another sensor, and the write is refused.
                int numTp = sens.readNumTp();
                if (sens.TpNumber != numTp)
                {
                    throw new Exception("Попытка записать данные датчика " + sens.TpNumber + " в датчик " +
                                        numTp);
                }
                Thread.Sleep(500);
                sens.TempPoints[0].ZeroAdjustmentDAC = sens.readCalibratedkVz();
                sens.WriteAllChanges();
                // Success needs a read-back difference under 2: stored 1000 with 1001 read passes,
                // while 1002 fails.
                if (Math.Abs(sens.TempPoints[0].ZeroAdjustmentDAC - sens.readkVz()) < 2)
                {
                    MessageBox.Show("Восстановление нуля прошло успешно", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Ошибка восстановления нуля", "Сообщение", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }, "Восстановление заводского нуля");
        }

        private bool checkNumTp()
        {
            bool x = false;
            Do(sens =>
            {
                if (sens.TpNumber == sens.readNumTp())
                {
                    x = true;
                }
                else
                {
                    x = false;
                }
            },"Проверка номера ТП pga");
            // x is set inside the lambda; if readNumTp throws, Do clears the form and reports the
            // error, and x stays false.
            return x;
        }

        private bool checkZero()
        {
            bool x = false;
            Do(sens =>
            {
                IReader reader = Factory.GetReader(View.comPort);
                // A difference under 3 counts as corrected: stored 1000 with 1002 read gives true,
                // and 1003 gives false.
                if (Math.Abs(sens.TempPoints[0].ZeroAdjustmentDAC - sens.readkVz()) < 3)
                {
                    x = true;
                }
                else
                {
                    x = false;
                }
            }, "Проверка скорректированного нуля в pga");
            return x;
        }

        private void ReadAll()
        {
            Do(sens =>
            {
                IReader reader = Factory.GetReader(View.comPort);
                Thread.Sleep(500);
                sens.ReadAll(true);
                // currentSens must be set before SetCalculators, which picks the calculator by
                // comparing each candidate's deviceType with currentSens.deviceType.
                currentSens = sens;
                SetCalculators(new ICalculator[]
                {
                    new Pga420CalibrateCalculator(),
                    new Pga420dephCalibrateCalculator(),
                    new Pga42011MCalibrateCalculator(),
                    new Pga15_052_054_CalibrateCalculator(),
                    new Pga15_052_CalibrateCalculator(),
                    new Pga15_057_CalibrateCalculator(),
                    new Pga15_059_CalibrateCalculator(),
                    new Pga15_051_054_CalibrateCalculator(),
                    new Pga15_051_CalibrateCalculator(),
                    new Pga15_055_CalibrateCalculator(),
                    new Pga15_058_CalibrateCalculator(),
                    new Pga13_078_16V_CalibrateCalculator(),
                    new Pga13_078_0545V_CalibrateCalculator(),
                    new Pga13_078_15V_CalibrateCalculator(),
                    new Pga13_078_05V_CalibrateCalculator(),
                    new Pga13_078_010V_CalibrateCalculator(),
                    new Pga13_0545V_CalibrateCalculator(),
                    new ErrorCalc()
                });
                // If no candidate matched and calc was never set, this line throws and Do reports
                // the error; calc must also derive from PgaCalculatorBase for the casts below.
                View.OUT0nomReal = calc.OUT0nomReal;
                Properties.Settings.Default.Voltage = (float) (((PgaCalculatorBase)(calc)).VSA);
                Properties.Settings.Default.Proporc = ((PgaCalculatorBase)calc).isProporc;
                // A sensor whose zero counter is above 60000 is refused after the read: 60001
                // throws OldSensorException, which Do turns into a cleared form and a message. The
                // settings above are already updated by then.
                if (sens.zeroCount > 60000)
                {
                    throw new OldSensorException();
                }
            }, "Чтение всей eeprom pga");
        }

        private void UpCalc()
        {
            Do(sens =>
            {
                Thread.Sleep(500);
                sens.FirstTestData[0].Rtp = 520;
                View.Invoke(new MethodInvoker(() => View.ShowData(sens)));
            }, "Чтение всей eeprom pga");
        }

        private void CorrectZero(int Zero)
        {
            Do(sens =>
            {
                Thread.Sleep(500);
                sens.zeroCount++;
                sens.date = DateTime.Now.ToFileTime();
                // As in Presenter.CorrectZero, Zero is cast to ushort, so -5 becomes 65531 and the
                // 16-bit result is the DAC minus 5.
                sens.TempPoints[0].ZeroAdjustmentDAC += (ushort) Zero;
                sens.WriteAllChanges();
            }, "Запись изменений");
        }

        private void tVsa(double tVsa)
        {
            currenttVsa = tVsa;            
        }

        private void neededVal(double neededValue)
        {
            this.neededValue = neededValue;            
        }
        
        /// <summary>
        /// The candidates are appended to CalculatorsList and the loop keeps the last entry whose
        /// deviceType matches currentSens, so a match in the array just added wins. With no match,
        /// calc keeps whatever it held before.
        /// </summary>
        public void SetCalculators(ICalculator[] calculators)
        {
            CalculatorsList.AddRange(calculators);

            for (int i = 0; i < CalculatorsList.Count; i++)
            {
                if (CalculatorsList.ElementAt(i).deviceType == currentSens.deviceType)
                {
                    calc = CalculatorsList.ElementAt(i);
                }
            }
        }

        private void AutoCorrectZero(double value)
        {
            Do(sens =>
            {
                // Calculator selection runs before the guards, using the sensor data already in
                // memory.
                currentSens = sens;
                SetCalculators(new ICalculator[] { new Pga420CalibrateCalculator(), 
                    new Pga420dephCalibrateCalculator(), 
                    new Pga42011MCalibrateCalculator(), 
                    new Pga15_052_054_CalibrateCalculator(),
                    new Pga15_052_CalibrateCalculator(),
                    new Pga15_057_CalibrateCalculator(),
                    new Pga15_059_CalibrateCalculator(),
                    new Pga15_051_054_CalibrateCalculator(),
                    new Pga15_051_CalibrateCalculator(),
                    new Pga15_055_CalibrateCalculator(),
                    new Pga15_058_CalibrateCalculator(),
                    new Pga13_078_16V_CalibrateCalculator(),
                    new Pga13_078_0545V_CalibrateCalculator(),
                    new Pga13_078_15V_CalibrateCalculator(),
                    new Pga13_078_05V_CalibrateCalculator(),
                    new Pga13_078_010V_CalibrateCalculator(),
                    new Pga13_0545V_CalibrateCalculator(),
                    new ErrorCalc()});
                if (sens.TpNumber == 0)
                {
                    throw new Exception("Сначало надо прочитать данные с датчика");
                }
                int numTp = sens.readNumTp();
                if (sens.TpNumber != numTp)
                {
                    throw new Exception("Попытка записать данные датчика " + sens.TpNumber + " в датчик " +
                                        numTp);
                }

                // Kkvz converts the requested change into DAC units and the cast drops the
                // fraction: DAC 1000, Kkvz 20, value 0.37 gives 1007.4, stored as 1007.
                ushort newZero = (ushort)(sens.TempPoints[0].ZeroAdjustmentDAC + sens.Kkvz * value);
                ushort oldZero = sens.TempPoints[0].ZeroAdjustmentDAC;
                sens.TempPoints[0].ZeroAdjustmentDAC = newZero;
                var zeros = PgaCalculator.getZeros(sens);
                // zeros[1] must stay between zeros[0] and zeros[2], and a sum outside 0..65535,
                // which the ushort cast wraps, is refused too. On failure the old DAC is
                // restored before throwing, and nothing is written.
                if (zeros[1] < zeros[0] || zeros[1] > zeros[2] || newZero != Math.Truncate(oldZero + sens.Kkvz * value))
                {
                    sens.TempPoints[0].ZeroAdjustmentDAC = oldZero;
                    throw new ApplicationException("Корректировка не возможна: ноль выходит за допустимые пределы.");
                }

                // Reached only when every check passes: the zero counter goes up, the date is
                // stored as a file time, and then all changes are written.
                sens.zeroCount++;
                sens.date = DateTime.Now.ToFileTime();
                sens.WriteAllChanges();
            }, "Запись изменений");
        }

        private void WriteKkvz(ushort val)
        {
            Do(sens =>
            {
                Thread.Sleep(500);
                sens.Kkvz = val;
                sens.WriteAllChanges();
            }, "Запись Kkvz");
        }

        private ushort getKkvz()
        {
            return sensor.Kkvz;
        }

        /// <summary>
        /// Runs the action on the shared sensor inside a ProgressWorker titled with caption. Form
        /// updates go through View.Invoke, and a failed action leaves the form cleared instead of
        /// redrawn.
        /// </summary>
        void Do(Action<PgaSensor> action, string caption)
        {
            var worker = new ProgressWorker { OwnerForm = View, WorkerSupportsCancellation = true };
            worker.RunProgressWork((x, y) =>
            {
                try
                {
                    action(sensor);
                    View.Invoke(new MethodInvoker(() => View.ShowData(sensor)));
                }
                catch (OldSensorException )
                {
                    View.Invoke(new MethodInvoker(()=>
                    {
                        View.ClearData();
                        MessageBox.Show("Данный датчик не поддерживает цифровую корректировку нуля.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }
                catch (Exception ex)
                {
                    View.Invoke(new MethodInvoker(() =>
                        {
                            View.ClearData();
                            // The sensor number is shown one-based, from Index + 1, alongside its
                            // TP number and the exception text.
                            MessageBox.Show(View,
                                            string.Format("Ошибка датчика №{0} (ТП {1}): {2}", sensor.Index + 1,
                                                          sensor.TpNumber, ex.Message), "",
                                            MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                        }));
                }
            }, caption);
        }
    }
}
