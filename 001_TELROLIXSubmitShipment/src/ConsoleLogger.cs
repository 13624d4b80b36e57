using System;

namespace TELROLIX.SubmitShipment
{
    /// <summary>
    /// Pipes info to the user through the console.
    /// </summary>
    public class ConsoleLogger : iLogger
    {
        public void Log(string msg)
        {
            Console.WriteLine(msg);
        }

        public void Log(string msg, Exception ex)
        {
            Console.WriteLine(msg);
            Console.WriteLine(ex.Message);
        }
    }
}
