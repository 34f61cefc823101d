/*
 * Defines a constant DSS contract identifier string for the MD23 motor namespace.
 */
using Microsoft.Dss.Core.Attributes;

namespace Galroro.Services.MD23.Motor
{
    public static class Contract
    {
        public const string Identifier = "http://www.robot-electronics.co.uk/2006/10/md23motor.html";
    }
}
