/*
 * Wraps one SerialPort for request/reply traffic. init or reconnect applies a SerialVO and opens
 * the port. sendBytes writes data and starts a reply timer, and the DataReceived handler gathers
 * bytes into a fixed buffer and hands them to a Receive callback. Subclasses shape the protocol by
 * overriding isReceiveComplete, dataReceiveComplete, onConnect and log. Sending and receiving lock
 * one static object, so every instance in the process serializes on it; incoming data is ignored
 * until start() is called, and isOK and hasTimeout tell a caller whether the last request was
 * answered or has timed out.
 */
using Valvobex.utils;
using System;
using System.IO.Ports;
using System.Text;

namespace Valvobex.components.serial
{
    /// <summary>
    /// 串口对象。所有协议插件继承此类
    /// </summary>
    public class SerialBaseItem
    {
        /// <summary>
        /// Called with the shared receive buffer and the number of valid bytes in it; the buffer is
        /// 4096 bytes long, so len, not bytes.Length, marks where the data ends.
        /// </summary>
        public delegate Boolean Receive(byte[] bytes, int len); //处理返回的数据 返回true 表示已经处理，需要清空缓存
        /// <summary>
        /// Compared against differences of DateUtils.getNowTicks values in hasTimeout, so it is in
        /// whatever unit that method returns; being static, it applies to every port.
        /// </summary>
        public static int comTimeout = 10000;                  //超时时间

        protected SerialPort _serialPort;                      //串口对象实例
        protected String _openErrorTxt = "";                   //打开串口失败的理由
        /// <summary>
        /// Reused for every reply: sendBytes zeroes it and resets _receiveLength, and received data
        /// never grows past its 4096 bytes.
        /// </summary>
        protected Byte[] _bytesReceive = new Byte[4096];       //收到的数据缓存
        protected String _receiveData = "";                    //收到的数据以字符串保存
        protected String _com = "";                            //串口号 如："COM1"
        protected long _sendTime;                              //发送数据后的时间
        protected int _botelv = 9600;                          //波特率 默认9600
        protected Boolean _start;                              //是否开始工作
        /// <summary>
        /// Set when a send starts, and cleared when a complete reply arrives or a write fails; isOK
        /// waits on it.
        /// </summary>
        private Boolean _byteSend;                             //是否已经发送过数据
        /// <summary>
        /// Static, so sendBytes and the receive handler of all instances share one lock, and a send
        /// that sleeps between chunks also holds off incoming-data handling.
        /// </summary>
        private static Object _lock = new object();
        /// <summary>
        /// Count of valid bytes at the front of _bytesReceive.
        /// </summary>
        private int _receiveLength;
        private Receive _receive;
        private Receive _receiveTmp;

        private SerialVO _vo;

        public SerialBaseItem(Receive rece)
        {
            _receive = rece;
        }

        /// <summary>
        /// The handler given here takes precedence over the constructor's one; passing null returns
        /// to the constructor's handler.
        /// </summary>
        public void catchRecv(Receive rece)
        {
            _receiveTmp = rece;
        }

        //打开串口失败诗报错理由
        public String getOpenErrorTxt()
        {
            return _openErrorTxt;
        }

        public void start()
        {
            _start = true;
        }

        public void end()
        {
            _start = false;
        }

        public void reset()
        {
            // Zeroing the send time makes hasTimeout false until the next send.
            _sendTime = 0;
            if (_serialPort != null && _serialPort.IsOpen)
            {
                clearBuffer();
            }
        }

        /// <summary>
        /// True only after a send (_sendTime &gt; 0) once more than comTimeout has passed since it;
        /// t is a DateUtils.getNowTicks value. With a send at 5000 and t of 16000, 11000 &gt; 10000
        /// gives true.
        /// </summary>
        public Boolean hasTimeout(long t)
        {
            if (_serialPort == null)
            {
                return false;
            }
            Boolean b = false;
            lock (_lock)
            {
                b = _sendTime > 0 && (t - _sendTime > comTimeout);
            }
            return b;
        }

        /// <summary>
        /// 只有上一次发送了数据 isOk才会用到 否则 上一次没有成功 允许继续发送
        /// </summary>
        /// <returns></returns>
        public Boolean isOK()
        {
            // While a reply is awaited, only a timeout lets the caller move on; once a reply has
            // arrived, a write has failed or clearLastSendBytes has run, it always reports ready.
            if (_byteSend)
            {
                if (hasTimeout(DateUtils.getNowTicks()))
                {
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取波特率
        /// </summary>
        /// <returns></returns>

        public int getBautRate()
        {
            if (_serialPort == null) return 0;
            return _serialPort.BaudRate;
        }

        /// <summary>
        /// Errors from discarding, such as on a closed port, are swallowed, so callers such as
        /// reset need no handling.
        /// </summary>
        protected virtual void clearBuffer(Boolean ci = true, Boolean cout = true)
        {
            try
            {
                if (ci)
                {
                    _serialPort.DiscardInBuffer();
                }

                if (cout)
                {
                    _serialPort.DiscardOutBuffer();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        protected virtual void init(SerialVO vo)
        {
            // The settings are kept even if opening fails, so reconnect, isComOK and the baudRate,
            // rts and dtr properties use them later.
            _vo = vo;
            _openErrorTxt = "";
            // A port object left from an earlier call is reused with its event handler still
            // attached; only a fresh object gets the handler added.
            if (_serialPort == null)
            {
                _serialPort = new SerialPort();
                _serialPort.DataReceived += serialPort_DataReceived;
            }

            try
            {
                //打开串口
                _serialPort.PortName = vo.com;
                _serialPort.BaudRate = vo.baud;
                _serialPort.StopBits = vo.stopBit;
                _serialPort.DataBits = vo.dataBit;
                _serialPort.Parity = vo.parityBit;
                _serialPort.Handshake = vo.handshake;
                _serialPort.RtsEnable = vo.rts;
                _serialPort.DtrEnable = vo.dtr;
                _serialPort.Open();
                onConnect();
                log(vo.com+"打开成功");
            }
            catch (Exception e)
            {
                // On any failure the port is closed and dropped, so the next reconnect builds a
                // new one; the message is kept for getOpenErrorTxt.
                _serialPort.Close();
                _serialPort.DataReceived -= serialPort_DataReceived;
                _serialPort = null;
                _openErrorTxt = e.Message;
                Console.WriteLine(e.Message);
                log(vo.com + ":" +vo.baud+ "打开失败");
            }
        }

        public virtual void reconnect(SerialVO vo)
        {
            if (_serialPort == null)
            {
                _serialPort = new SerialPort();
                _serialPort.DataReceived += serialPort_DataReceived;
            }
            // rts and dtr are not part of this comparison, so changing only them does not reopen
            // the port; the rts and dtr properties apply them to an open port instead.
            if (!(_serialPort.PortName == vo.com
            && _serialPort.BaudRate == vo.baud
            && _serialPort.DataBits == vo.dataBit
            && _serialPort.StopBits == vo.stopBit
            && _serialPort.Parity == vo.parityBit
            && _serialPort.Handshake == vo.handshake))
            {
                // An open port with other settings is closed and discarded, so init starts from a
                // new SerialPort; a closed one is reused and reconfigured by init.
                if (_serialPort.IsOpen)
                {
                    try
                    {
                        _serialPort.DataReceived -= serialPort_DataReceived;
                        _serialPort.Close();
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.Message);
                    }
                    _serialPort = null;
                }
                init(vo);
            }
            else
            {
                if (!_serialPort.IsOpen)
                {
                    init(vo);
                }
            }
        }

        public virtual void destory()
        {
            if (_serialPort != null)
            {
                try
                {
                    _serialPort.DataReceived -= serialPort_DataReceived;
                    _serialPort.Close();
                }
                catch
                {
                }

                _serialPort = null;
            }
        }

        /// <summary>
        /// Reads and writes the stored SerialVO, and a new value also goes to an open port at once.
        /// Before init has stored settings, the getter gives 0 and the setter does nothing.
        /// </summary>
        public int baudRate
        {
            get
            {
                if (_vo == null) return 0;
                return _vo.baud;
            }
            set
            {
                if (_vo != null)
                {
                    _vo.baud = value;
                    if (_serialPort != null && _serialPort.IsOpen)
                    {
                        _serialPort.BaudRate = value;
                    }
                }
            }
        }

        public Boolean rts
        {
            get
            {
                if (_vo == null) return false;
                return _vo.rts;
            }
            set
            {
                if (_vo != null)
                {
                    _vo.rts = value;
                    if (_serialPort != null && _serialPort.IsOpen)
                    {
                        _serialPort.RtsEnable = value;
                    }
                }
            }
        }

        public Boolean dtr
        {
            get
            {
                if (_vo == null) return false;
                return _vo.dtr;
            }
            set
            {
                if (_vo != null)
                {
                    _vo.dtr = value;
                    if (_serialPort != null && _serialPort.IsOpen)
                    {
                        _serialPort.DtrEnable = value;
                    }
                }
            }
        }

        public void close()
        {
            if (_serialPort != null)
            {
                _serialPort.Close();
            }
        }

        public Boolean isOpen()
        {
            return _serialPort != null && _serialPort.IsOpen;
        }

        /// <summary>
        /// Tries once to reopen with the last settings, when init has stored any, before answering.
        /// </summary>
        public Boolean isComOK()
        {
            if (!isOpen() && _vo != null)
            {
                reconnect(_vo);
            }
            return isOpen();
        }

        public virtual void comvosOk(int len = 0)
        {
        }

        public virtual Byte[] getSendBytes()
        {
            return null;
        }

        public void clearLastSendBytes()
        {
            _byteSend = false;
        }

        public void sendBytesDirectly(Byte[] bytes)
        {
            _serialPort.Write(bytes, 0, bytes.Length);
        }

        public virtual void sendStr(String str)
        {
            Console.WriteLine("send: " + str);
            sendBytes(Encoding.UTF8.GetBytes(str));
        }
        public virtual void sendBytes(Byte[] bytes, Boolean isRetry = false)
        {
            sendBytes(bytes, bytes == null ? 0 : bytes.Length, isRetry);
        }

        /// <summary>
        /// Holds the shared lock for the whole send. A closed port triggers a reconnect and the
        /// call returns without writing, so the caller must send again.
        /// </summary>
        public virtual void sendBytes(Byte[] bytes, int len, Boolean isRetry = false)
        {
            lock (_lock)
            {
                if (bytes == null)
                {
                    return;
                }

                if (_serialPort == null)
                {
                    return;
                }

                if (!_serialPort.IsOpen)
                {
                    reconnect(_vo);
                    return;
                }

                if (_serialPort == null || (!_serialPort.IsOpen)) return;
                // Starting the timer and clearing the receive buffer before writing makes any
                // reply that follows belong to this request.
                _sendTime = DateUtils.getNowTicks();
                _receiveLength = 0;
                for (int i = 0; i < _bytesReceive.Length; i++) _bytesReceive[i] = 0;
                _byteSend = true;
                try
                {

                    int step = 256;
                    int leftLen = len;
                    // The pause between chunks shrinks as speed rises, from 100 ms at 9600 baud.
                    // At 4800 baud it is 200 ms; at 115200 baud it would be 8 ms and is raised to
                    // the 50 ms floor.
                    int interval = (int)(100 / (((double)_serialPort.BaudRate) / 9600)); //发送间隔
                    if (interval < 50)
                    {
                        interval = 50;
                    }
                    // Data longer than 256 bytes goes out in 256-byte chunks with a pause after
                    // each; 600 bytes are written as 256, 256 and 88.
                    if (leftLen > step)
                    {
                        int index = 0;
                        while (leftLen > 0)
                        {
                            _serialPort.Write(bytes, index, Math.Min(leftLen, step));
                            index += step;
                            leftLen -= step;
                            System.Threading.Thread.Sleep(interval);
                        }
                    }
                    else
                    {
                        _serialPort.Write(bytes, 0, len);
                    }
                }
                catch (Exception e)
                {
                    // A failed write leaves no reply to wait for, so isOK lets the next send go.
                    _byteSend = false;
                    Console.Write("send err");
                }
            }
        }

        protected virtual void onConnect()
        {
        }

        protected virtual void serialPort_DataReceived(Object sender,
                                                SerialDataReceivedEventArgs e)
        {
            lock (_lock)
            {
                // Data arriving before start() or after end() stays in the port's own buffer.
                if (!_start) return;
                int length = 0;
                try
                {
                    length = _serialPort.BytesToRead;
                    if (length == 0) return;

                    // Reads only as much as fits after the bytes already held; when the buffer is
                    // full, nothing is read and the handler returns.
                    if (length > (_bytesReceive.Length - _receiveLength))
                    {
                        length = (_bytesReceive.Length - _receiveLength);
                    }
                    if (length == 0) return;
                    length = _serialPort.Read(_bytesReceive, _receiveLength, length);
                }
                catch (Exception ex)
                {
                    log("接收错误：" + length + "," + ex.Message);
                    length = 0;
                }
                _receiveLength += length;
                // The base class treats every arrival as complete. Subclasses that wait for more
                // data return false, and the partial data then goes through removeOneEnter.
                if (isReceiveComplete())
                {
                    _byteSend = false; //已经回复
                    // Only one handler is called: the one set through catchRecv when present,
                    // otherwise the constructor's.
                    if (_receiveTmp != null)
                    {
                        if (_receiveTmp(_bytesReceive, _receiveLength))
                        {
                            _receiveLength = 0;
                        }
                    }
                    else
                    {
                        if (_receive != null)
                        {
                            if (_receive(_bytesReceive, _receiveLength))
                            {
                                _receiveLength = 0;
                            }
                        }
                    }
                    dataReceiveComplete();
                }
                else
                {
                    removeOneEnter();
                }
            }
        }

        /// <summary>
        /// Logs and removes the first line ending in "\r\n" from the front of the buffer. With
        /// "OK\r\nAB" (6 bytes), '\n' is at 3 and '\r' at 2, so "OK" is logged and "AB" moves to
        /// the start, leaving a count of 2.
        /// </summary>
        private void removeOneEnter()
        {
            if (_receiveLength > 2)
            {
                for (int i = 0; i < _receiveLength; i++)
                {
                    if (_bytesReceive[i] == '\n')
                    {
                        // The '\n' must sit at index 2 or later, so a line needs at least one byte
                        // before its "\r\n".
                        if (i>1 && _bytesReceive[i-1]=='\r')
                        {
                            i ++;
                            String s = Encoding.ASCII.GetString(_bytesReceive, 0, i);
                            log(s.Trim()); //去除 回车 加 换行
                            int t = 0;
                            while (i < _receiveLength)
                            {
                                _bytesReceive[t] = _bytesReceive[i];
                                i++;
                                t++;
                            }

                            _receiveLength = t;
                            break;
                        }
                    }
                }
            }
        }

        private void echo(int n)
        {
            char[] chars = new char[n];
            for (int i = 0; i < _receiveLength; i++)
            {
                Console.Write(_bytesReceive[i].ToString("X") + " ");
                chars[i] = (char)_bytesReceive[i];
            }
            Console.WriteLine("\n" + new String(chars));
        }

        /// <summary>
        /// Subclasses can override this to route messages elsewhere; the base writes them to the
        /// shared Log.
        /// </summary>
        protected virtual void log(String s)
        {
            Valvobex.components.log.Log.log(s);
        }

        /// <summary>
        /// Overridden by protocols that must wait for a full frame before the Receive callback
        /// runs.
        /// </summary>
        protected virtual Boolean isReceiveComplete()
        {
            return true;
        }

        protected virtual void dataReceiveComplete()
        {
        }

        protected virtual String formatStr()
        {
            return Base64Utils.encode(_bytesReceive);
        }

        protected virtual Boolean check()
        {
            return true;
        }
    }
}
