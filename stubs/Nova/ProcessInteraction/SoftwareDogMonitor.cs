// Stand-in for the client of the watchdog program (NovaSoftwareDog.exe), with which the program
// registers so that the dog restarts it when it hangs, and which reports a missing dog. There is
// no dog protocol here: registering keeps the dog's process name and checks every Period
// milliseconds that a process of that name runs, raising DogNoExist when none does.
using System;
using System.Diagnostics;
using System.Threading;

namespace Nova.ProcessInteraction
{
    public delegate void SoftwareDogNoExistEventHandler(object sender);

    public class SoftwareDogMonitor : IDisposable
    {
        private readonly object _lock = new object();
        private Timer _timer;
        private int _period = 5000;

        /// <summary>
        /// Raised (on a pool thread) when no process of the registered dog's name runs.
        /// </summary>
        public event SoftwareDogNoExistEventHandler DogNoExist;

        /// <summary>
        /// The process name of the dog registered with; null when not registered.
        /// </summary>
        public string DogName { get; private set; }

        /// <summary>
        /// Milliseconds between two checks for the dog.
        /// </summary>
        public int Period
        {
            get { return this._period; }
            set { this._period = value; }
        }

        /// <summary>
        /// Registers with the dog whose process name is given and starts checking for it.
        /// </summary>
        public void RegisterToDog(string dogName)
        {
            lock (this._lock)
            {
                this.DogName = dogName;
                if (this._timer == null)
                    this._timer = new Timer(this.CheckDog, null, 0, this._period);
                else
                    this._timer.Change(0, this._period);
            }
        }

        /// <summary>
        /// Unregisters and stops checking.
        /// </summary>
        public void UnRegisterFromDog()
        {
            lock (this._lock)
            {
                this.DogName = null;
                if (this._timer != null)
                {
                    this._timer.Dispose();
                    this._timer = null;
                }
            }
        }

        private void CheckDog(object state)
        {
            string name = this.DogName;
            if (name == null)
                return;
            Process[] dogs = Process.GetProcessesByName(name);
            foreach (Process dog in dogs)
                dog.Dispose();
            SoftwareDogNoExistEventHandler handler = this.DogNoExist;
            if (dogs.Length == 0 && handler != null && this.DogName != null)
                handler(this);
        }

        public void Dispose()
        {
            this.UnRegisterFromDog();
        }
    }
}
