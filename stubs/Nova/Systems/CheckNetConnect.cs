// Stand-in for the network-cable check of the Nova systems library, which watches the link of the
// receiving card on a port and reports a re-plugged cable. There is no card link here: every Period
// milliseconds the check looks whether a network interface of this machine (not the loopback) is
// up, and raises ReticleInsertEvent when one comes up after none was.
using System;
using System.Net.NetworkInformation;
using System.Threading;

namespace Nova.Systems
{
    /// <summary>
    /// What the check reports with a re-plugged cable.
    /// </summary>
    public class CommonData
    {
        public CommonData(string comName)
        {
            this.ComName = comName;
        }

        /// <summary>The port of the receiving card.</summary>
        public string ComName { get; private set; }
    }

    public delegate void ReticleInsertEventHandler(object sender, CommonData e);

    public class CheckNetConnect : IDisposable
    {
        private readonly string _comName;
        private readonly object _lock = new object();
        private Timer _timer;
        private int _period = 1000;
        private bool _wasConnected;

        public event ReticleInsertEventHandler ReticleInsertEvent;

        /// <summary>
        /// Starts checking the link of the receiving card on <paramref name="comName"/>.
        /// </summary>
        public CheckNetConnect(string comName)
        {
            this._comName = comName;
            this._wasConnected = IsConnected();
            this._timer = new Timer(this.Check, null, this._period, this._period);
        }

        /// <summary>
        /// Milliseconds between two checks.
        /// </summary>
        public int Period
        {
            get { return this._period; }
            set
            {
                lock (this._lock)
                {
                    this._period = value;
                    if (this._timer != null)
                        this._timer.Change(value, value);
                }
            }
        }

        private static bool IsConnected()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback
                    && nic.OperationalStatus == OperationalStatus.Up)
                    return true;
            }
            return false;
        }

        private void Check(object state)
        {
            bool connected = IsConnected();
            bool inserted = connected && !this._wasConnected;
            this._wasConnected = connected;
            ReticleInsertEventHandler handler = this.ReticleInsertEvent;
            if (inserted && handler != null)
                handler(this, new CommonData(this._comName));
        }

        public void Dispose()
        {
            lock (this._lock)
            {
                if (this._timer != null)
                {
                    this._timer.Dispose();
                    this._timer = null;
                }
            }
        }
    }
}
