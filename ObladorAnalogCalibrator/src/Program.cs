/*
 * Starts the Windows Forms application: sets up rendering and rolling-file logging, builds the
 * main form with its presenter, runs the message loop and saves settings once the main form
 * closes.
 */
namespace Oblador.AnalogCalibrator
{
using System;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

internal static class Program
{
    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        // Must run before any window is created, so it comes before MainForm.
        Application.SetCompatibleTextRenderingDefault(false);
        Log4NetConfigure();
        var form = new MainForm();
        new MainFormPresenter(form);
        Application.Run(form);
        Sets.Default.Save();
    }

    private static void Log4NetConfigure()
    {
        var patternLayout = new PatternLayout("[%date{dd.MM HHч}] %5p (%M) - %m%n");
        // Rolls by size at about 500 KB with one backup, so at most two log files exist.
        var roller = new RollingFileAppender
                         {
                             RollingStyle = RollingFileAppender.RollingMode.Size, 
                             MaxFileSize = 500000, 
                             MaxSizeRollBackups = 1, 
                             StaticLogFileName = true, 
                             File = "actions.log", 
                             Layout = patternLayout
                         };

        BasicConfigurator.Configure(roller);
        roller.ActivateOptions();
    }
}
}
