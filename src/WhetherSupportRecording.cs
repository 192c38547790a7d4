/*
 * Finds out whether the receiving card behind a sender card supports recording. The constructor
 * picks the sender card and its port count from the proxy's equipment table. IsSupportRecording
 * then sends an asynchronous model read for the current port. The completion handler parses the
 * model and raises IsSupportRecordingEvent with the answer. On a failed read it moves to the next
 * port and sends again until the ports run out, then reports false. Subscribers must attach before
 * the call, because the answer comes only through the event.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Nova.Net;
using Nova.LCT.Message.Client;
using Nova.Message.Common;
using Nova.LCT.GigabitSystem.Common;
using Nova.Equipment.Protocol.TGProtocol;
using Nova.Resource.Language;

namespace GallaRex
{
    public class WhetherSupportRecording
    {
        #region 常量区

        /// <summary>
        /// These two models are the only ones that report true, and any other parsed model reports
        /// false.
        /// </summary>
        private const int MT300CardModelID = 0x9108;        //37128
        private const int MT310CardModelID = 37129;

        #endregion
       

        #region 字段区
        

        private LCTServerMessageProxy _serverProxy;
        /// <summary>
        /// Stays 0 when no card qualifies, so a failed read then reports false without trying
        /// another port.
        /// </summary>
        private byte _portCount;
        /// <summary>
        /// The port being queried. It is advanced after each failure and reset to 0 once every port
        /// has failed, and it stays where it is after a success.
        /// </summary>
        private byte _portIndex;
        private string _comName = "";
        private int _waitTime = 1000;
        private int _scanCardModle;
        private bool _bGetModelID;
        private string _errorTag = AppDomain.CurrentDomain.FriendlyName + "-" + "AnalyzingCardType:" + "@@@@@@";
        /// <summary>
        /// Attached to each request and compared in the callback to match the reply.
        /// </summary>
        private string ReadScanerModelIDTag = "SelmeTro#ReadScanerModelID";      //读卡类型tag

        #endregion 

        #region  事件

        public event IsSupportRecordingDelegate IsSupportRecordingEvent;
        private void InvokeIsSupportRecording(bool isSupportRecording)
        {
            if (IsSupportRecordingEvent != null)
            {
                IsSupportRecordingEvent(isSupportRecording);
            }
        }
        
        #endregion       

        #region 构造函数

        public WhetherSupportRecording(LCTServerMessageProxy serverProxy)
        {
            _serverProxy = serverProxy;

            // The scan runs once, and its result is not kept; with no qualifying card, _comName
            // stays empty and _portCount stays 0.
            ReadSenderCardPort();
        }

        #endregion

        #region 卡端口数量读取

        /// <summary>
        /// Only an NS600 or NS700 card with a nonzero EquipTypeCount sets _comName, and when
        /// several qualify the last one seen wins. That card sets the ports: 2 for an NS600 and
        /// 4 for an NS700.
        /// </summary>
        private bool ReadSenderCardPort()
        {
            bool res = false;
            try
            {
                int modelID;
                NSCardType cardType;
                foreach (string comName in _serverProxy.EquipmentTable.Keys)
                {
                    if (!_serverProxy.EquipmentTable.ContainsKey(comName))
                    {
                        continue;
                    }
                    modelID = _serverProxy.EquipmentTable[comName].ModuleID;
                    cardType = CustomTransform.ModelIdToNSCarType(modelID);
                    if ((cardType == NSCardType.NS600 || cardType == NSCardType.NS700))
                    {
                        if (_serverProxy.EquipmentTable[comName].EquipTypeCount > 0)
                        {
                            res = true;
                            _comName = comName;
                        }
                    }
                    // The count follows whichever card was just recorded, so an NS600 followed by
                    // an NS700 leaves the second card's name and 4 ports.
                    if (_comName == comName && cardType == NSCardType.NS600)
                    {
                        _portCount = 2;
                    }
                    if (_comName == comName && cardType == NSCardType.NS700)
                    {
                        _portCount = 4;
                    }
                }
            }
            catch (Exception e)
            {
                // A failure partway through the scan keeps whatever card and count were set before
                // it.
                Trace.WriteLine(_errorTag + e.Message);
            }
            return res;
        }
        #endregion

        #region 读取卡类型
  
        public bool IsSupportRecording()
        {
            try
            {
                // Reads port _portIndex of the chosen sender card; the reply arrives in
                // ReadScanCardModleCompleted, not here.
                PackageRequestReadData request = TGProtocolParser.ReadScanCardModle(_comName, 0, _portIndex, 0,
                    _waitTime, ReadScanerModelIDTag, null,
                    new CompletePackageRequestEventHandler(ReadScanCardModleCompleted));
                
                if (!_serverProxy.SendRequestReadData(request))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(_errorTag + e.Message);
                return false;
            }
            // True means only that the request was sent; support is reported later through the
            // event.
            return true;
        }

        public delegate void IsSupportRecordingDelegate(bool isSupportRecording);
        
        private void ReadScanCardModleCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            // Any failure in packing, communication or acknowledgement counts as no answer from
            // this port and goes to the retry branch.
            if (e.Request.PackResult == PackageResults.Success 
                && e.Request.CommResult == CommResults.SUCCESS
                && e.Request.AckCode == 0)
            {
                if (e.Request.Tag.Equals(ReadScanerModelIDTag))
                {
                    TGProtocolParser.ParseScanCardModle((PackageRequestReadData)e.Request, out _scanCardModle);
                    OutputTraceInfo("读取卡类型成功：卡类型为：0x" + _scanCardModle.ToString("x"));
                    _bGetModelID = true;
                    // The event fires true for a matching model and false for any other.
                    if (_scanCardModle == MT300CardModelID || _scanCardModle == MT310CardModelID)
                    {
                        InvokeIsSupportRecording(true);
                    }
                    else
                    {
                        InvokeIsSupportRecording(false);
                    }
                }
                else
                {
                    OutputTraceInfo("接收卡ModelID标签不匹配");
                    InvokeIsSupportRecording(false);
                }
            }
            else
            {
                // With 4 ports, failures on ports 0 to 2 each send again. A failure on port 3
                // makes the index 4, and since 4 is not below 4 it reports false and resets to 0.
                // A resend that cannot be sent also falls through to that report.
                _portIndex++;
                if (_portIndex < _portCount)
                {
                    if (IsSupportRecording()) //多个接收卡进行录制
                    {
                        return;
                    }
                }
                OutputTraceInfo("接收卡ModelID回调函数返回结果为：失败");
                _portIndex = 0;
                InvokeIsSupportRecording(false);
            }
        }
        #endregion

        #region  辅助函数

        private void OutputTraceInfo(string info)
        {
            // Tags each trace line with the application's error prefix so it can be filtered.
            info = _errorTag + ":@@@@@@@@" + info;
            Trace.WriteLine(info);
        }
        #endregion
    }
}
