using System;

namespace CorrectZeroPGAU
{
    /// <summary>
    /// The sensor's zero has been rewritten too many times: it does not take a digital zero
    /// correction.
    /// </summary>
    class OldSensorException : Exception
    {
        public OldSensorException()
            : base("Данный датчик не поддерживает цифровую корректировку нуля.") { }
    }
}
