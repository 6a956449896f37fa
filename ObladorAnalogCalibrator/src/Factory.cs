/*
 * Supplies the shared measurement ARM and sensor reader used by the calibrator, choosing
 * implementations from Sets.Default. GetArm keeps one static ARM and replaces it only when the
 * configured ArmType changes. For the instrument-based ARM it makes sure the port matches the
 * stored settings and that the ARM is connected before returning it. GetReader creates one reader
 * on its first call and reopens it on the configured port on every call. The static constructor
 * hooks application exit so a connected instrument ARM is disconnected on shutdown.
 */
using System;
using System.Windows.Forms;
using Oblador.Controls;
using Oblador.Instrument;
using Oblador.PGASensor;
using PKN_fg4250;
using Pga309Sensor;
using Pga900Sensor;
using BaseSensor_ns;



namespace Oblador.AnalogCalibrator
{
    internal class Factory
    {
        #region Статические методы и свойства

        static Factory()
        {
            Application.ApplicationExit += Application_ApplicationExit;
        }

        /// <summary>
        /// Only a connected instrument ARM is touched; a null or manual ARM is left alone, which
        /// also makes the call from GetArm harmless.
        /// </summary>
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            if (Arm != null)
            {
                if (Arm.GetType() == typeof(Agilent34970ArmMeas))
                {
                    if ((Arm as Agilent34970ArmMeas).IsConnected)
                        (Arm as Agilent34970ArmMeas).DisConnect(); 
                }
            }
        }

        private static ICalibrateARM Arm;
        private static IReader reader;

        /// <summary>
        /// If ArmType matches neither branch, the previous ARM is returned unchanged, which is null
        /// if no ARM has been created yet.
        /// </summary>
        public static ICalibrateARM GetArm(Form ownerForm)
        {
            var Sets = AnalogCalibrator.Sets.Default;
            if (Sets.ArmType == ArmType.Manual)
            {
                if (Arm == null || Arm.GetType() != typeof (ManualARM))
                {
                    // A connected Agilent being replaced is disconnected, as at exit.
                    Application_ApplicationExit(null, EventArgs.Empty);
                    Arm = new ManualARM();
                }
            }
            if (Sets.ArmType == ArmType.Agilent)
            {
                if (Arm == null || Arm.GetType() != typeof(Agilent34970ArmMeas))
                    Arm = new Agilent34970ArmMeas();
            }
            if (Arm is ManualARM)
                ((ManualARM)Arm).OwnerForm = ownerForm;
            else
            if (Arm is Agilent34970ArmMeas)
            {
                var arm = Arm as Agilent34970ArmMeas;
                // The port is disconnected before it is reconfigured, so a changed setting takes
                // effect on the connect below.
                if (!Sets.AgilentSets.EqualsTo(arm.Port))
                {
                    if (arm.IsConnected) arm.DisConnect();
                    Sets.AgilentSets.ConfigurePort(arm.Port);
                }
                if (!arm.IsConnected)
                {
                    var pw = new ProgressWorker { Style = ProgressBarStyle.Marquee };
                    pw.WorkerSupportsCancellation = false;
                    pw.OwnerForm = ownerForm;
                    if (pw.RunProgressWork(
                            (x, y) =>
                                {
                                    bool fail = true;
                                    // Connect is retried until it succeeds or the user declines a
                                    // retry, which throws NotCanConnectedARM; a failed progress
                                    // run rethrows the worker's error to the caller.
                                    while (fail)
                                    {
                                        try
                                        {
                                            arm.Connect();
                                            fail = false;
                                        }
                                        catch
                                        {
                                            if (MessageBox.Show("Проблемы с инициализацией Agilent.\n Повторить попытку с текущими настройками?", "Ошибка", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                                                throw new NotCanConnectedARM();
                                        }
                                    }
                                },
                            "Инициализация Agilent") == ProgressWorkResult.Fail) throw pw.Error;
                }
            }
            return Arm;
        }

        public static IReader GetReader(SensorType st)
        {
            // The reader is built only once: later calls ignore st and reuse it, and with Emulator
            // set the emulator is chosen whatever st is.
            if (reader == null)
            {
                if (!Sets.Default.Emulator)
                    switch (st)
                    {
                        case SensorType.Pga:
                            reader = new PgaReader();
                            break;
                        case SensorType.Pga309:
                            reader = new Pga309Reader();
                            break;
                        case SensorType.Pga900:
                            reader = new Pga900Reader();
                            break;
                        case SensorType.PKN430fg4250:
                            reader = new FG4250Reader();
                            break;
              
                        default:
                            throw new ApplicationException("ErrorCode002: Попытка создать несуществующий тип SensReader");
                    }

                else
                    reader = new PgaReaderEmulator();
            }
            // The port is set and Open is called on every call, including for a reused reader; an
            // open failure surfaces as a plain Exception carrying only the original message.
            reader.setPort(Sets.Default.PgaPortName);
            try
            {
                reader.Open();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return reader;
        }

        #endregion Статические методы и свойства
    }
}
