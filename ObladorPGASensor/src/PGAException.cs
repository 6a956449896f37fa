/*
 * Exception whose message always carries a "PGA: " prefix.
 */
namespace Oblador.PGASensor
{
    using System;

    public class PGAException : Exception
    {
        public PGAException(string message) : base("PGA: " + message)
        {
        }
    }
}
