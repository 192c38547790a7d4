// Stand-in for the LED service program Server\MarsServerProvider.exe and the hardware it drives:
// one in-memory service holding one sender card on a port name, with (when its model is not 0)
// one receiving card behind it. Each card's registers keep the bytes written to them and answer
// reads with them (never-written bytes read 0); the receiving card's model ID sits at its register
// address 0, low byte first. The one sender card and its one receiving card answer whatever
// sender/port address a request names. Requests are done in order on the service's own thread,
// which also raises the replies and notices. The service runs only once Start is called. Its card
// is set by SetCard, or at the first Start from the user's setting GALLAREX_LED_CARD (see Start);
// without either it has no card.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Nova.Message.Common;

namespace Nova.LCT.Message.Client
{
    public static class MarsServerProvider
    {
        /// <summary>
        /// 服务向注册者报告的版本（支持网口直连的无发送卡序列）
        /// </summary>
        public const string Version = "3.0";

        private static readonly object _lock = new object();
        private static bool _isRunning;
        private static readonly List<LCTServerMessageProxy> _clients = new List<LCTServerMessageProxy>();
        private static string _portName;
        private static int _senderModelID;
        private static int _scanCardModelID;
        private static Dictionary<uint, byte> _senderRegisters = new Dictionary<uint, byte>();
        private static Dictionary<uint, byte> _scanCardRegisters = new Dictionary<uint, byte>();
        private static BlockingCollection<Action> _work;

        public static bool IsRunning
        {
            get { lock (_lock) { return _isRunning; } }
        }

        /// <summary>
        /// 启动服务；返回服务是否在运行
        /// </summary>
        public static bool Start()
        {
            lock (_lock)
            {
                if (_work == null)
                {
                    _work = new BlockingCollection<Action>();
                    Thread thread = new Thread(Run);
                    thread.IsBackground = true;
                    thread.Name = "MarsServerProvider";
                    thread.Start();
                    // 服务首次启动时接上用户设置的卡（十进制）：GALLAREX_LED_CARD=串口名,发送卡型号,接收卡型号,DVI宽,DVI高；
                    // 发送卡的DVI宽、高在寄存器 0x00020014、0x00020016，各2字节，低字节在前
                    string card = Environment.GetEnvironmentVariable("GALLAREX_LED_CARD");
                    if (!string.IsNullOrEmpty(card))
                    {
                        string[] parts = card.Split(',');
                        SetCard(parts[0], int.Parse(parts[1]), int.Parse(parts[2]));
                        int width = int.Parse(parts[3]), height = int.Parse(parts[4]);
                        _senderRegisters[0x00020014] = (byte)width;
                        _senderRegisters[0x00020015] = (byte)(width >> 8);
                        _senderRegisters[0x00020016] = (byte)height;
                        _senderRegisters[0x00020017] = (byte)(height >> 8);
                    }
                }
                _isRunning = true;
                return true;
            }
        }

        /// <summary>
        /// 结束服务：所有注册随之失效
        /// </summary>
        public static void Stop()
        {
            lock (_lock)
            {
                _isRunning = false;
                _clients.Clear();
            }
        }

        /// <summary>
        /// 设置服务所连的发送卡（串口名与型号）和其后接收卡的型号（0 为没有接收卡）；卡的寄存器重新开始。
        /// 服务运行时，已注册的客户端收到设备变更通知。
        /// </summary>
        public static void SetCard(string portName, int senderModelID, int scanCardModelID)
        {
            lock (_lock)
            {
                _portName = portName;
                _senderModelID = senderModelID;
                _scanCardModelID = scanCardModelID;
                _senderRegisters = new Dictionary<uint, byte>();
                _scanCardRegisters = new Dictionary<uint, byte>();
                _scanCardRegisters[0] = (byte)(scanCardModelID & 0xFF);
                _scanCardRegisters[1] = (byte)((scanCardModelID >> 8) & 0xFF);
                if (_isRunning)
                {
                    foreach (LCTServerMessageProxy client in _clients)
                    {
                        _work.Add(() => client.OnEquipmentChange());
                    }
                }
            }
        }

        #region 供代理调用

        internal static bool Register(LCTServerMessageProxy client)
        {
            lock (_lock)
            {
                if (!_isRunning)
                    return false;
                if (!_clients.Contains(client))
                    _clients.Add(client);
                return true;
            }
        }

        internal static void UnRegister(LCTServerMessageProxy client)
        {
            lock (_lock)
            {
                _clients.Remove(client);
            }
        }

        internal static bool IsRegistered(LCTServerMessageProxy client)
        {
            lock (_lock)
            {
                return _isRunning && _clients.Contains(client);
            }
        }

        internal static Dictionary<string, EquipmentInfo> GetEquipmentTable()
        {
            Dictionary<string, EquipmentInfo> table = new Dictionary<string, EquipmentInfo>();
            lock (_lock)
            {
                if (_isRunning && _portName != null)
                {
                    table[_portName] = new EquipmentInfo(_senderModelID, _scanCardModelID != 0 ? 1 : 0);
                }
            }
            return table;
        }

        /// <summary>
        /// 重新连接控制器：对所连的卡通知单个设备连接完成，然后通知全部完成
        /// </summary>
        internal static bool ConnectController(LCTServerMessageProxy client)
        {
            lock (_lock)
            {
                if (!_isRunning || !_clients.Contains(client))
                    return false;
                bool hasCard = _portName != null;
                _work.Add(() => client.OnControllerConnected(hasCard));
                return true;
            }
        }

        internal static bool Post(LCTServerMessageProxy client, PackageRequest request)
        {
            lock (_lock)
            {
                if (request == null || !_isRunning || !_clients.Contains(client))
                    return false;
                _work.Add(() => Execute(client, request));
                return true;
            }
        }

        #endregion

        private static void Execute(LCTServerMessageProxy client, PackageRequest request)
        {
            List<LCTServerMessageProxy> notified = new List<LCTServerMessageProxy>();
            lock (_lock)
            {
                Dictionary<uint, byte> registers = request.DeviceType == DeviceTypes.ScanCard ? _scanCardRegisters : _senderRegisters;
                bool reached = _portName != null && request.PortName == _portName
                               && (request.DeviceType == DeviceTypes.SendCard || _scanCardModelID != 0);
                if (reached)
                {
                    uint address = ((uint)request.HighAddr << 16) | request.LowAddr;
                    if (request.PackageType == PackTypes.Write)
                    {
                        for (int i = 0; i < request.DataLength; i++)
                            registers[address + (uint)i] = request.Data[i];
                        // 写发送卡寄存器成功后，服务通知所有已注册的客户端，写者也在内
                        if (request.DeviceType == DeviceTypes.SendCard)
                            notified.AddRange(_clients);
                    }
                    else
                    {
                        byte[] data = new byte[request.DataLength];
                        for (int i = 0; i < data.Length; i++)
                        {
                            byte value;
                            registers.TryGetValue(address + (uint)i, out value);
                            data[i] = value;
                        }
                        request.Data = data;
                    }
                    request.CommResult = CommResults.SUCCESS;
                    request.PackResult = PackageResults.Success;
                    request.AckCode = 0;
                }
                else
                {
                    request.CommResult = CommResults.TimeOut;
                    request.PackResult = PackageResults.Failed;
                }
            }

            CompletePackageRequestEventArgs e = new CompletePackageRequestEventArgs(request);
            if (request.CompleteCallback != null)
                request.CompleteCallback(client, e);
            foreach (LCTServerMessageProxy notifiedClient in notified)
                notifiedClient.OnBroadcastRecved(e);
        }

        private static void Run()
        {
            foreach (Action action in _work.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // a client's handler failed: the service goes on with the next request
                    Trace.WriteLine("MarsServerProvider: " + ex);
                }
            }
        }
    }
}
