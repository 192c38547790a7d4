// Stand-in for the temperature/humidity sensor reader (TemAndHumReader library), which reads a
// sensor through its port. There is no sensor here: the reader keeps the sensor settings the code
// gives it and whether reading was started.
using System;
using Nova.Class;

namespace TemAndHumReader
{
    public class HumitureReader : IDisposable
    {
        /// <summary>
        /// The sensor to read.
        /// </summary>
        public ITemerAndHumiditySensor Sensor { get; set; }

        /// <summary>
        /// Whether reading was started and the reader not disposed since.
        /// </summary>
        public bool IsReading { get; private set; }

        /// <summary>
        /// Starts (or restarts) reading <see cref="Sensor"/>; nothing to read without one.
        /// </summary>
        public void BeginRead()
        {
            this.IsReading = this.Sensor != null;
        }

        public void Dispose()
        {
            this.IsReading = false;
        }
    }
}
