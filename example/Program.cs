using System;
using System.Globalization;

namespace USBIOCOMLib2.Example
{
    /// <summary>
    /// Names each status code given as a decimal 32-bit integer, as a caller does with the raw value
    /// the driver returns: cast it to the enum, and tell success from failure by its sign.
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                int raw = int.Parse(arg, CultureInfo.InvariantCulture);
                var code = (_USBIOCOM_ERR_CODES)raw;
                string line = raw.ToString(CultureInfo.InvariantCulture) + ": " + code
                    + (raw < 0 ? " failure" : " success");
                if (!Enum.IsDefined(typeof(_USBIOCOM_ERR_CODES), code))
                {
                    line += ", not a listed code";
                }
                Console.WriteLine(line);
            }
        }
    }
}
