// Stand-in for the LED service's client proxy (Nova.LCT.Message.Client.LCTServerMessageProxy) with
// its events and event types: it registers with the in-memory service of MarsServerProvider.cs,
// hands it read/write requests and raises the service's replies and notices, which come on the
// service's thread. Unregistered, it has no equipment and sends nothing.
using System;
using System.Collections.Generic;
using Nova.Message.Common;

namespace Nova.LCT.Message.Client
{
    public delegate void NotifyRegisterErrEventHandler(object sender, NotifyRegisterErrorEventArgs e);

    public class NotifyRegisterErrorEventArgs : EventArgs
    {
    }

    public delegate void ConnectEquipmentEventHandler(object sender, ConnectEquipmentEventArgs e);

    public class ConnectEquipmentEventArgs : EventArgs
    {
    }

    /// <summary>
    /// 设备表中的一项：串口上的发送卡型号，及其后所连设备的种类数
    /// </summary>
    public class EquipmentInfo
    {
        private int _moduleID;
        public int ModuleID
        {
            get { return _moduleID; }
        }

        private int _equipTypeCount;
        public int EquipTypeCount
        {
            get { return _equipTypeCount; }
        }

        public EquipmentInfo(int moduleID, int equipTypeCount)
        {
            _moduleID = moduleID;
            _equipTypeCount = equipTypeCount;
        }
    }

    public class LCTServerMessageProxy
    {
        #region 事件
        // The in-memory service never exits or changes process by itself, so these two never fire.
#pragma warning disable CS0067
        public event NotifyRegisterErrEventHandler NotifyRegisterErrEvent;
        public event EventHandler ServerProcessChanged;
#pragma warning restore CS0067
        public event EventHandler CompleteConnectAllController;
        public event ConnectEquipmentEventHandler CompleteConnectEquipment;
        public event EventHandler EquipmentChangeEvent;
        public event CompletePackageRequestEventHandler BroadcastRecvedReplyEvent;
        #endregion

        private bool _isInitalized;

        /// <summary>
        /// 服务的设备表（串口名 -> 设备），注册后才有内容
        /// </summary>
        public Dictionary<string, EquipmentInfo> EquipmentTable
        {
            get
            {
                if (!MarsServerProvider.IsRegistered(this))
                    return new Dictionary<string, EquipmentInfo>();
                return MarsServerProvider.GetEquipmentTable();
            }
        }

        public void Initalize()
        {
            _isInitalized = true;
        }

        /// <summary>
        /// 向服务注册；服务未运行或代理未初始化时失败
        /// </summary>
        public bool Register(string key, out string serverUIVersion)
        {
            serverUIVersion = "";
            if (!_isInitalized || string.IsNullOrEmpty(key) || !MarsServerProvider.Register(this))
                return false;
            serverUIVersion = MarsServerProvider.Version;
            return true;
        }

        public void UnRegister()
        {
            MarsServerProvider.UnRegister(this);
        }

        public void Terminate()
        {
            MarsServerProvider.UnRegister(this);
            _isInitalized = false;
        }

        public bool ConnectController()
        {
            return MarsServerProvider.ConnectController(this);
        }

        public bool SendRequestReadData(PackageRequestReadData request)
        {
            return MarsServerProvider.Post(this, request);
        }

        public bool SendRequestWriteData(PackageRequestWriteData request)
        {
            return MarsServerProvider.Post(this, request);
        }

        #region 服务线程上的通知
        internal void OnEquipmentChange()
        {
            EventHandler handler = this.EquipmentChangeEvent;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        internal void OnControllerConnected(bool hasEquipment)
        {
            ConnectEquipmentEventHandler equipmentHandler = this.CompleteConnectEquipment;
            if (hasEquipment && equipmentHandler != null)
                equipmentHandler(this, new ConnectEquipmentEventArgs());
            EventHandler allHandler = this.CompleteConnectAllController;
            if (allHandler != null)
                allHandler(this, EventArgs.Empty);
        }

        internal void OnBroadcastRecved(CompletePackageRequestEventArgs e)
        {
            CompletePackageRequestEventHandler handler = this.BroadcastRecvedReplyEvent;
            if (handler != null)
                handler(this, e);
        }
        #endregion
    }
}
