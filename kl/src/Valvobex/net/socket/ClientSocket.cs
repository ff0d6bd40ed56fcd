/*
 * Keeps a TCP client connection to an IPv4 address open and moves byte messages over it. connect
 * starts an asynchronous connect on a fresh socket. The first successful connect starts a send
 * thread, which takes one queued message at a time and sends it with BeginSend, and a receive
 * thread, which polls the socket and passes bytes to IClientMsgHandle.packData; when checkOpen
 * allows, it also starts a monitor thread that notices drops and schedules reconnects. These
 * threads share the flags _isConnecting, _isClose and _isSending and the in-flight message
 * _currentSend, and the queue is changed under _lockSend. Status text goes to the info callback,
 * and connect or close events go out through dispatchEvent.
 */
#region

using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Valvobex.events;
using Valvobex.utils;

#endregion

namespace Valvobex.net.socket
{
    public class ClientSocket : EventDispatcher
    {
        public delegate void SocketCallBack(string info);

        private string _ip = "";
        private int _port = 0;

        private bool _isDestroy = false;

        private Socket _socket;

        /// <summary>
        /// Set by close and cleared by connect. While it is set, isConnected returns false, the
        /// send loop idles and the monitor does not reconnect.
        /// </summary>
        private bool _isClose = false;
        private bool _checkOpen = true;
        /// <summary>
        /// True from BeginConnect until connectCallback runs; it makes a second connect return
        /// false and pauses the send loop and the monitor.
        /// </summary>
        private bool _isConnecting = false;
        private Thread _checkThread = null;
        /// <summary>
        /// At most one BeginSend is outstanding. The flag is set before BeginSend and cleared in
        /// onSendBack, when BeginSend throws, or when the send loop gives up on a stalled message.
        /// </summary>
        private bool _isSending = false;
        private bool _isLocalConnect = false;
        private Thread _sendThread;
        private Thread _receiveThread;

        private SocketCallBack _callback;
        private SocketCallBack _sendIdleLoop;

        /// <summary>
        /// Tells onSendBack whether the message in flight came from the data transmitter, so dataOK
        /// is reported only for those messages.
        /// </summary>
        private bool _isFromDataTransmitter = false;
        private IDataTransmitter _dataTransmitter;

        private IClientMsgHandle _msgHandle;

        /// <summary>
        /// Time of the last connect attempt; reconnect waits until more than 10000 ticks have
        /// passed since it.
        /// </summary>
        private long _lastTryConnect = 0;
        private long _lastSendTime = 0;

        /// <summary>
        /// Message handed to BeginSend but not yet confirmed; it goes back to the head of the queue
        /// when the connection is lost or the send stalls.
        /// </summary>
        private byte[] _currentSend;

        /// <summary>
        /// Time of the last non-empty receive; within 1000 ticks of it, isConnected answers true
        /// without probing the socket.
        /// </summary>
        private long _lastRecvTime = 0;

        private ArrayList _arrSendQueue = new ArrayList();
        private ArrayList _arrSendHeartQueue = new ArrayList();
        // Guards the send queue; destroy drops the queue itself, so the lock is taken on this.
        private object _lockSend = new object();

        private EventDispatcher _dispatcher = new EventDispatcher();

        /// <summary>
        /// When true, a message whose send failed stays in _currentSend for a later retry; when
        /// false, it is dropped.
        /// </summary>
        private bool _cache = true;

        /// <summary>
        /// Delay from a detected drop to the scheduled reconnect, in getNowTicks units; checkOpen
        /// sets it from seconds times 1000.
        /// </summary>
        private long _reconnectTime = 10000;
        private int _reconnectCheckInterval = 10000;
        /// <summary>
        /// long.MaxValue means no reconnect is scheduled; the monitor sets a due time when it sees
        /// a drop, and connect resets it.
        /// </summary>
        private long _reconnectCheckTime = long.MaxValue;

        private bool _autoReconnect = true;

        public ClientSocket(IClientMsgHandle msgHandle)
        {
            _msgHandle = msgHandle;
            _cache = true;
            init();
        }

        public ClientSocket(bool cache, IClientMsgHandle msgHandle)
        {
            _msgHandle = msgHandle;
            _cache = cache;
            init();
        }

        private void init()
        {
            // A closed Socket cannot be reopened, so every connect builds a new one here.
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        private void setHeardbeat()
        {
            byte[] inValue = new byte[] {1, 0, 0, 0, 0x20, 0x4e, 0, 0, 0x20, 0x4e, 0, 0}; // 首次探测时间20秒, 间隔侦测时间20秒
            try
            {
                // A failure is only logged, and the connection then goes ahead without this
                // keep-alive setting.
                _socket.IOControl(IOControlCode.KeepAliveValues, inValue, null);
            }
            catch (Exception e)
            {
                Console.WriteLine("heart error" + e.ToString());
            }
        }

        public void setInfoCallback(SocketCallBack func)
        {
            _callback = func;
        }

        public void setSendIdleCallback(SocketCallBack func)
        {
            _sendIdleLoop = func;
        }

        public void setDataTransmitter(IDataTransmitter idt)
        {
            _dataTransmitter = idt;
        }

        public int reconnectCheckInterval
        {
            get { return _reconnectCheckInterval; }
            set { _reconnectCheckInterval = value; }
        }

        /// <summary>
        /// reconnectTime is in seconds. Turning checks off aborts and forgets the monitor thread;
        /// turning them on starts one only when none is recorded.
        /// </summary>
        public void checkOpen(bool isOpen, int reconnectTime)
        {
            _checkOpen = isOpen;
            _reconnectTime = reconnectTime * 1000;
            if (!_checkOpen)
            {
                if (_checkThread != null)
                {
                    try
                    {
                        _checkThread.Abort();
                    }
                    catch
                    {
                    }

                    _checkThread = null;
                }
            }
            else
            {
                if (_checkThread == null)
                {
                    _checkThread = new Thread(checkSelf);
                    _checkThread.Start();
                }
            }
        }

        private object _lockCloseManually = new object();

        public virtual void closeManually()
        {
            // Holding _lockCloseManually keeps this from interleaving with a connect started by
            // reconnect or by the monitor. Setting _isClose afterwards stops the monitor from
            // reconnecting.
            lock (_lockCloseManually)
            {
                close();
                _isClose = true;
            }
        }

        public void destroy()
        {
            // After destroy, _socket is null, so isConnected returns false and send returns before
            // it touches the dropped queue.
            closeManually();
            _arrSendQueue.Clear();
            _arrSendQueue = null;
            _arrSendHeartQueue.Clear();
            _arrSendHeartQueue = null;
            _socket = null;
            if (_sendThread != null)
            {
                try
                {
                    _sendThread.Abort();
                }
                catch
                {
                }
            }

            if (_receiveThread != null)
            {
                try
                {
                    _receiveThread.Abort();
                }
                catch
                {
                }
            }

            if (_checkThread != null)
            {
                try
                {
                    _checkThread.Abort();
                }
                catch
                {
                }
            }

            _isDestroy = true;
        }

        public void close()
        {
            _isConnecting = false;
            if (_socket != null)
            {
                try
                {
                    // A Shutdown error is reported, but Close still runs, and _isClose is set even
                    // when there is no socket.
                    _socket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception e)
                {
                    Console.WriteLine("close: " + e.ToString());
                    _callback?.Invoke("close socket manually");
                }

                _socket.Close();
            }

            _isClose = true;
        }

        ///如果断了客户端重新连接
        //注意，此处未对服务器进行处理
        private void reconnect()
        {
            if (_autoReconnect)
            {
                // Called only by the send loop while it holds _lockSend. Attempts need
                // autoReconnect and are throttled to one per 10000 ticks.
                if (DateUtils.getNowTicks() - _lastTryConnect > 10000)
                {
                    lock (_lockCloseManually)
                    {
                        connect(_ip, _port);
                    }
                }
            }
        }

        public bool autoReconnect
        {
            get { return _autoReconnect; }
            set { _autoReconnect = value; }
        }

        /// <summary>
        /// Returns false when an attempt is already pending or BeginConnect throws. ip must be a
        /// numeric address, because IPAddress.Parse throws on a host name and the catch below then
        /// returns false. True only means the attempt started; the outcome arrives in
        /// connectCallback.
        /// </summary>
        public bool connect(string ip, int port)
        {
            // Clearing these lets the send loop and the monitor act again after a close or a
            // pause.
            _isClose = false;
            _isPaused = false;
            if (_isConnecting)
            {
                _callback?.Invoke("socket is connecting");
                Console.WriteLine("socket is connecting");
                return false;
            }

            _ip = ip;
            _port = port;
            _isLocalConnect = ip == "127.0.0.1" || ip == "localhost";
            _reconnectCheckTime = long.MaxValue;
            if (_socket.Connected)
            {
                try
                {
                    _socket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception e)
                {
                    _callback?.Invoke("shut down socket error: " + e.Message);
                    Console.WriteLine("shut error: " + e.Message);
                }
            }

            // The old socket is closed and replaced, and keep-alive is set on the new socket
            // before it connects.
            _lastTryConnect = DateUtils.getNowTicks();
            _socket.Close();
            init();
            setHeardbeat();
            _isConnecting = true;
            try
            {
                _socket.BeginConnect(new IPEndPoint(IPAddress.Parse(_ip), _port), connectCallback, _socket);
            }
            catch (Exception e)
            {
                _isConnecting = false;
                _callback?.Invoke("connect error: " + e.Message);
                Console.WriteLine("connect error: " + e.ToString());
                return false;
            }

            return true;
        }

        public void send(byte[] msg)
        {
            // Messages are dropped without notice while not connected; sendLoop sends queued ones
            // one at a time from the front.
            if (!isConnected())
            {
                return;
            }

            lock (_lockSend)
            {
                _arrSendQueue.Add(msg);
            }
        }

        /// <summary>
        /// Read only by the monitor thread, so pausing stops drop detection and reconnects but not
        /// sending or receiving.
        /// </summary>
        protected bool _isPaused = false;

        public void pause()
        {
            _isPaused = true;
        }

        public void resume()
        {
            _isPaused = false;
        }


        private bool send(string s)
        {
            // Encoding.ASCII turns characters outside ASCII into '?', and a newline ends the line;
            // this path sends synchronously.
            byte[] bytes = Encoding.ASCII.GetBytes(s + "\n");
            return sendBytes(bytes);
        }

        private bool sendBytes(byte[] bytes)
        {
            if (isConnected())
            {
                try
                {
                    _socket.Send(bytes);
                }
                catch (Exception e)
                {
                    _callback?.Invoke("send error: " + e.Message);
                    Console.WriteLine("send error" + e.ToString());
                    return false;
                }

                return true;
            }

            return false;
        }

        private bool sendAsync(string s)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(s + "\n");
            return sendAsyncBytes(bytes);
        }

        private bool sendAsyncBytes(byte[] bytes)
        {
            if (isConnected())
            {
                try
                {
                    // Set before BeginSend so the send loop starts nothing else until onSendBack
                    // clears it.
                    _isSending = true;
                    _socket.BeginSend(bytes, 0, bytes.Length, SocketFlags.None, onSendBack, _socket);
                    Console.WriteLine("send bytes: " + bytes.Length.ToString());
                }
                catch (Exception e)
                {
                    _isSending = false;
                    _callback?.Invoke("send async error: " + e.Message);
                    Console.WriteLine("send async error" + e.ToString());
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs when a send completes, under the same lock as the send loop. If the message was
        /// sent, it is forgotten, and dataOK is called when it came from the transmitter. If it
        /// failed with _cache off, it is forgotten. If it failed with _cache on, it stays in
        /// _currentSend, no new item is taken while it is held, and the send loop requeues it once
        /// it sees the connection down.
        /// </summary>
        private void onSendBack(IAsyncResult result)
        {
            lock (_lockSend)
            {
                _isSending = false;
                bool sent = false;
                try
                {
                    _socket.EndSend(result);
                    sent = true;
                }
                catch (Exception e)
                {
                    _callback?.Invoke("send back error: " + e.Message);
                    Console.WriteLine("send back error: " + e.ToString());
                }

                //缓存模式
                if (!_cache || sent)
                {
                    _currentSend = null;
                    if (sent)
                    {
                        if (_dataTransmitter != null)
                        {
                            if (_isFromDataTransmitter)
                            {
                                _dataTransmitter.dataOK();
                            }
                        }
                    }
                }
            }
        }

        private void connectCallback(IAsyncResult result)
        {
            // Cleared first, so the monitor and the send loop stop waiting whether or not the
            // connect worked.
            _isConnecting = false;
            try
            {
                _socket.EndConnect(result);
            }
            catch (Exception e)
            {
                // Only the text before the first '。' of the exception message goes to the
                // callback.
                _callback?.Invoke("connect call back error: " + e.Message.Split(new char[] {'。'})[0]);
                Console.WriteLine("connect call back error: " + e.ToString());
            }

            if (_socket.Connected)
            {
                dispatchEvent(SocketEvent.SOCKET_CONNECT);
                if (_checkOpen && _checkThread == null)
                {
                    _checkThread = new Thread(checkSelf);
                    _checkThread.Start();
                }

                // The send and receive threads are created on the first successful connect and
                // reused after later reconnects, because their fields are never cleared.
                if (_sendThread == null)
                {
                    _sendThread = new Thread(sendLoop);
                    _sendThread.Start();
                }

                if (_receiveThread == null)
                {
                    _receiveThread = new Thread(receiveLoop);
                    _receiveThread.Start();
                }
            }
            else
            {
                // A failed connect is reported as a close event; if the monitor is running, it
                // then schedules the next attempt.
                dispatchEvent(SocketEvent.SOCKET_CLOSE);
            }
        }

        /// <summary>
        /// Runs every 10 ms under _lockSend, and only while not connecting or closed. A dead
        /// connection puts the in-flight message back at the head of the queue and tries reconnect.
        /// An idle sender takes the next queued message, or else one from the data transmitter, and
        /// starts BeginSend. A send still in flight after 10000 ticks is requeued and abandoned.
        /// Exceptions are swallowed so the loop keeps running. For example, with queue [A,B] the
        /// loop sends A, waits while _isSending is set, and takes B only after onSendBack clears A.
        /// </summary>
        private void sendLoop()
        {
            while (true)
            {
                lock (_lockSend)
                {
                    try
                    {
                        if (!_isConnecting && !_isClose)
                        {
                            //1、未连接(异步连接下)
                            if (!isConnected())
                            {
                                if (_currentSend != null)
                                {
                                    _arrSendQueue.Insert(0, _currentSend);
                                    _currentSend = null;
                                }

                                _isSending = false;
                                reconnect();
                            }
                            else if (!_isSending)
                            {
                                byte[] item = null;
                                //2、获取数据
                                if (_currentSend == null)
                                {
                                    if (_arrSendQueue.Count > 0)
                                    {
                                        item = _arrSendQueue[0] as byte[];
                                        _arrSendQueue.RemoveAt(0);
                                        _isFromDataTransmitter = false;
                                    }
                                    else if (_dataTransmitter != null)
                                    {
                                        item = _dataTransmitter.getNextVO();
                                        _isFromDataTransmitter = item != null;
                                    }
                                }


                                //3、没有数据，空闲计数器
                                if (item == null)
                                {
                                    // _lastSendTime changes only when an item is sent, so once
                                    // 10000 ticks pass with nothing to send, the idle callback
                                    // fires on every 10 ms pass.
                                    if (DateUtils.getNowTicks() - _lastSendTime > 10000)
                                    {
                                        _sendIdleLoop?.Invoke("");
                                    }
                                }
                                else if (item != null)
                                {
                                    //4、发送
                                    _lastSendTime = DateUtils.getNowTicks();
                                    if (!isConnected())
                                    {
                                        _arrSendQueue.Insert(0, item);
                                        _isSending = false;
                                        reconnect();
                                    }
                                    else
                                    {
                                        _currentSend = item;
                                        sendAsyncBytes(item);
                                    }
                                }
                            }
                            //5、如果当前数据未发出，那么就等
                            //一直发不掉
                            else if (_currentSend != null && DateUtils.getNowTicks() - _lastSendTime > 10000)
                            {
                                _arrSendQueue.Insert(0, _currentSend);
                                _isSending = false;
                                _currentSend = null;
                            }
                            else
                            {
                                _arrSendHeartQueue.Clear();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                try
                {
                    Thread.Sleep(10);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// One 1024-byte buffer is reused for every receive; packData gets this same array, and the
        /// next read overwrites it.
        /// </summary>
        private byte[] _bytes = new byte[1024];

        private void receiveLoop()
        {
            int len = 0;
            while (true)
            {
                try
                {
                    if (_socket != null && _socket.Connected)
                    {
                        if (_socket.Available > 0)
                        {
                            // Reads at most what is buffered and at most 1024 bytes, so the
                            // receive does not wait for data; a larger backlog is taken over
                            // several 1 ms passes.
                            len = _socket.Receive(_bytes, Math.Min(_socket.Available, _bytes.Length), SocketFlags.None);
                            if (_msgHandle != null && len > 0)
                            {
                                _msgHandle.packData(_bytes, len, null);
                            }

                            if (len > 0)
                            {
                                _lastRecvTime = DateUtils.getNowTicks();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }

                Thread.Sleep(1);
            }
        }

        private ByteArray getSlice(ByteArray bytes, int pos, int len)
        {
            // Writes len bytes of bytes, starting at pos, into a new ByteArray and rewinds it to 0
            // for reading.
            ByteArray result = new ByteArray();
            result.writeBytes(bytes, pos, len);
            result.position = 0;
            return result;
        }


        /// <summary>
        /// Runs under _lockCloseManually once per interval and is skipped while connecting or
        /// paused. With no reconnect scheduled, a lost connection schedules one _reconnectTime
        /// ahead and reports the close once. When that time comes, a reconnect runs unless
        /// autoReconnect is off or close was called, and connect then resets the schedule. For
        /// example, a drop seen at 50000 with _reconnectTime 10000 reconnects on the first pass at
        /// or after 60000. Exceptions are swallowed so the thread keeps running.
        /// </summary>
        private void checkSelf()
        {
            while (true)
            {
                try
                {
                    lock (_lockCloseManually)
                    {
                        if (!_isConnecting && !_isPaused)
                        {
                            long now = DateUtils.getNowTicks();
                            if (_reconnectCheckTime != long.MaxValue)
                            {
                                if (_reconnectCheckTime <= now)
                                {
                                    if (_autoReconnect && !_isClose)
                                    {
                                        _callback?.Invoke("try to reconnect");
                                        connect(_ip, _port);
                                    }
                                }
                            }
                            else
                            {
                                if (!isConnected())
                                {
                                    _reconnectCheckTime = now + _reconnectTime;
                                    _callback?.Invoke("connect close");
                                    dispatchEvent(SocketEvent.SOCKET_CLOSE);
                                }
                            }
                        }
                    }

                    Thread.Sleep(_reconnectCheckInterval);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 如果Client突然断线，无法判断是否链接，只能等待有接收的时候
        /// </summary>
        ///<returns></returns>
        public bool isConnected()
        {
            if (_socket == null)
            {
                return false;
            }

            lock (this)
            {
                if (_isClose)
                {
                    return false;
                }

                if (_isConnecting)
                {
                    return false;
                }

                if (!_socket.Connected)
                {
                    return false;
                }

                //有最近接收数据
                if (DateUtils.getNowTicks() - _lastRecvTime < 1000)
                {
                    return true;
                }


                // Without a receive in the last 1000 ticks, the socket is probed. Readable with
                // nothing available means the peer closed. Otherwise a zero-byte non-blocking send
                // that succeeds or fails with WouldBlock means alive, and any other failure means
                // dead. The blocking mode is restored in finally, also after the early return.
                bool result = true;
                bool blockingState = _socket.Blocking;
                try
                {
                    if (_socket.Poll(1, SelectMode.SelectRead) && _socket.Available == 0)
                    {
                        return false;
                    }

                    byte[] tmp = new byte[1];
                    _socket.Blocking = false;
                    _socket.Send(tmp, 0, SocketFlags.None);
                    result = true;
                }
                catch (SocketException e)
                {
                    if (e.NativeErrorCode.Equals((int)SocketError.WouldBlock))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (ObjectDisposedException)
                {
                    result = false;
                }
                finally
                {
                    try
                    {
                        _socket.Blocking = blockingState;
                    }
                    catch
                    {
                    }
                }

                return result;
            }
        }
    }
}
