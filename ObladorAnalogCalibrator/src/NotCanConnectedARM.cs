/*
 * Exception whose Message always returns the same fixed text.
 */
namespace Oblador.AnalogCalibrator
{
using System;

public class NotCanConnectedARM : System.ApplicationException
{
    public override string Message
    {
        get
        {
            return "Проблемы с инициализацией ARM";
        }
    }
}
}
