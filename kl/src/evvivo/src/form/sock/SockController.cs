/*
 * Drives one socket in one of four modes chosen by sockType (TCP client, TCP server, UDP client,
 * UDP server), using remoteIp and port, which must be set before connect(). connect(), close(),
 * isOpen(), getTips() and sendBytes() each branch on the current mode, so changing sockType while
 * a socket is open makes later calls act on a different transport. Data received by the TCP client
 * and the UDP modes goes through one shared MsgHandle, while the TCP server gets a handler per
 * connection from TcpServerTSFactory. Open and closed changes reach the panel through
 * connectChange.
 */
using System;
using mirenix.src.richtext;
using Valvobex.events;
using Valvobex.net.socket;
using Valvobex.net.socket.tcp.server;
using Valvobex.net.socket.server.udp;
using Valvobex.net.socket.server.utils;
using evvivo.src.form.sock.server.tcp;
using evvivo.src.conf;

namespace evvivo.src.form.sock
{
    class SockController
    {
        private SockPanel _sp;
        private RichText _rich;
        private string _remoteIp = "";
        /// <summary>
        /// Mode code from SockType; the default 0 selects the TCP client.
        /// </summary>
        private int _type = 0;
        private int _port = 0;
        private ClientSocket _tcp;
        private TcpServer _tcpServer;
        /// <summary>
        /// Created once and reused by both UDP modes; only destroy() sets it to null.
        /// </summary>
        private Udp _udp = new Udp();
        private MsgHandle _msgHandle;

        public SockController(SockPanel sp, RichText rich)
        {
            this._sp = sp;
            this._rich = rich;
            init();
        }

        private void init() {
            // The panel also serves as the ISendServer that receives the connection and byte
            // counts.
            _msgHandle = new MsgHandle(this._rich, this._sp);
        }

        public int sockType
        {
            get { return this._type; }
            set { this._type = value; }
        }

        public string remoteIp
        {
            get { return this._remoteIp; }
            set { this._remoteIp = value; }
        }

        public int port
        {
            get { return this._port; }
            set { this._port = value; }
        }

        /// <summary>
        /// Releases all three transports and nulls their fields, unlike close(), which leaves the
        /// objects in place for reuse.
        /// </summary>
        public void destroy()
        {
            if (_tcp != null)
            {
                _tcp.destroy();
                _tcp = null;
            }

            if (_tcpServer != null)
            {
                _tcpServer.close();
                _tcpServer = null;
            }

            if (_udp != null)
            {
                _udp.close();
                _udp = null;
            }
        }

        public Boolean connect()
        {
            if (_type == SockType.TCP)
            {
                if (_tcp == null)
                {
                    _tcp = new ClientSocket(_msgHandle);
                    _tcp.autoReconnect = false;// 关闭自动重连
                    _tcp.reconnectCheckInterval = 1000;
                    // Listeners are added only when the client is created, so repeated connects
                    // don't register them twice; these events, not this method, report the TCP
                    // state to the panel.
                    _tcp.addEventListener(SocketEvent.SOCKET_CONNECT, onTcpConnect);
                    _tcp.addEventListener(SocketEvent.SOCKET_CLOSE, onTcpClose);
                }

                _tcp.setInfoCallback(logInfo);
                // Returns the client's result directly without calling connectChange; the
                // listeners above do that.
                return _tcp.connect(this._remoteIp, this._port);
            }
            else if (_type == SockType.TCP_SERVER)
            {
                // TCP服务器
                if (this._tcpServer == null)
                {
                    this._tcpServer = new TcpServer(0);
                    // The factory makes one Sockethandle per accepted connection, and each one
                    // logs to the same view and counts on the panel.
                    this._tcpServer.setFactory(new server.tcp.TcpServerTSFactory(this._rich, this._sp));
                }
                
                // remoteIp is used here as the address to listen on; the result goes to the panel,
                // and on failure the port is logged.
                Boolean isOpen = this._tcpServer.listen(this._remoteIp, this._port);
                _sp.connectChange(isOpen);
                if (!isOpen)
                {
                    this._rich.log("无法绑定端口："+this._port.ToString(), true);
                }
                return isOpen;
            }
            else if (_type == SockType.UDP)
            {
                // The local end binds any address on a port from PortUtils.getValidPort(), and the
                // remote end is remoteIp:port; the receive handler is set whether or not opening
                // worked.
                Boolean isOpen = _udp.connect("0.0.0.0", _remoteIp, PortUtils.getValidPort(), _port);
                _sp.connectChange(isOpen);
                _udp.setRecv(this._msgHandle);//设置监听Udp数据回调函数
                if (!isOpen) {
                    this._rich.log("无法绑定端口：" + this._port.ToString(), true);
                }
                return isOpen;
            }
            if (_type == SockType.UDP_SERVER)
            {
                // The same address and port are passed for both endpoint pairs, unlike the client
                // branch's any-address and free local port.
                Boolean isOpen = _udp.connect(this._remoteIp, this._remoteIp, _port, _port);
                _sp.connectChange(isOpen);
                _udp.setRecv(this._msgHandle);//设置监听Udp数据回调函数
                if (!isOpen)
                {
                    this._rich.log("无法绑定端口：" + this._port.ToString(), true);
                }
                return isOpen;
            }

            // An unknown mode code fails without notifying the panel.
            return false;
        }

        /// <summary>
        /// Closes the current mode's transport but keeps the object so connect() can reopen it;
        /// autoReconnect is cleared again before the client closes.
        /// </summary>
        public void close()
        {
            if (_type == SockType.TCP)
            {
                if (_tcp != null)
                {
                    _tcp.autoReconnect = false;
                    _tcp.close();
                }
            }
            else if (_type == SockType.TCP_SERVER)
            {
                if (_tcpServer != null)
                {
                    this._tcpServer.close();
                }
            }
            else
            {
                // UDP
                if (_udp != null)
                {
                    // This branch covers both UDP modes and any unknown code.
                    _udp.close();
                }
            }
        }

        public bool isOpen()
        {
            if (_type == SockType.TCP)
            {
                if (_tcp != null)
                    return _tcp.isConnected();
            }
            else if (_type == SockType.TCP_SERVER)
            {
                // TCP服务器
                if (_tcpServer != null)
                    return _tcpServer.isOpen();
            }
            else
            {
                // UDP
                if (_udp != null)
                    return _udp.isOpen();
            }

            return false;
        }

        /// <summary>
        /// Builds the panel's status text in Chinese or English depending on DataConfig.isChina.
        /// The TCP client shows only open or closed, the two servers show the port and the getNum()
        /// count, and the UDP client shows its local port. An unknown mode gives an empty string.
        /// </summary>
        public string getTips()
        {
            if(_type == SockType.TCP){
                if (_tcp != null && _tcp.isConnected())
                {
                    return DataConfig.isChina ? "连接已打开" : "connected";
                }
                else
                {
                    return DataConfig.isChina ? "连接已关闭" : "closed";
                }
            } else if(_type == SockType.TCP_SERVER) {
                if (DataConfig.isChina)
                {
                    if (_tcpServer != null && _tcpServer.isOpen())
                    {
                        return "正在监听[" + this._port.ToString() + "]；连接数：" + _tcpServer.getNum().ToString();
                    }
                    else
                    {
                        return "未监听";
                    }
                }
                else
                {
                    if (_tcpServer != null && _tcpServer.isOpen())
                    {
                        return "listen[" + this._port.ToString() + "]；con num：" + _tcpServer.getNum().ToString();
                    }
                    else
                    {
                        return "no listen";
                    }
                }
            } else if (_type == SockType.UDP) {
                if (DataConfig.isChina)
                {
                    if (_udp != null && _udp.isOpen())
                    {
                        return "连接已打开；本地端口：" + _udp.localPort.ToString();
                    }
                    else
                    {
                        return "连接已关闭";
                    }
                }
                else
                {
                    if (_udp != null && _udp.isOpen())
                    {
                        return "connected; local port：" + _udp.localPort.ToString();
                    }
                    else
                    {
                        return "closed";
                    }
                }
			} else if (_type == SockType.UDP_SERVER) {
                if (DataConfig.isChina)
                {
                    if (_udp != null && _udp.isOpen())
                    {
                        return "正在监听[" + this._port.ToString() + "]；连接数：" + _udp.getNum().ToString();
                    }
                    else
                    {
                        return "未监听";
                    }
                }
                else
                {
                    if (_udp != null && _udp.isOpen())
                    {
                        return "listen[" + this._port.ToString() + "]；con num：" + _udp.getNum().ToString();
                    }
                    else
                    {
                        return "no listen";
                    }
                }
            }
            return "";
        }

        public void sendBytes(byte[] bytes)
        {
            sendBytes(bytes, bytes.Length);
        }

        /// <summary>
        /// Sends the first len bytes with the current mode's transport; nothing is sent if that
        /// transport is null or the mode is unknown.
        /// </summary>
        public void sendBytes(byte[] bytes, int len)
        {
            // A shorter len copies a prefix: for example, a 10-byte buffer with len 4 sends a new
            // 4-byte array. A len above bytes.Length makes Array.Copy throw ArgumentException.
            if (bytes.Length != len)
            {
                Byte[] arr = new byte[len];
                Array.Copy(bytes, 0, arr, 0, len);
                bytes = arr;
            }

            if (_type == SockType.TCP)
            {
                if (_tcp != null)
                {
                    _tcp.send(bytes);
                }
            }
            else if (_type == SockType.TCP_SERVER)
            {
                if (_tcpServer != null)
                {
                    // Both server modes broadcast instead of sending to one peer.
                    _tcpServer.broadcast(bytes);
                }
            }
            else if (_type == SockType.UDP)
            {
                if (_udp != null)
                {
                    _udp.send(bytes);
                }
            }
            else if (_type == SockType.UDP_SERVER)
            {
                if (_udp != null)
                {
                    _udp.broadcast(bytes);
                }
            }
        }

        void onTcpClose()
        {
            _sp.connectChange(false);
        }

        void onTcpConnect()
        {
            _sp.connectChange(true);
        }

        /// <summary>
        /// Public so it can be handed to the TCP client as its info callback; it writes each
        /// message to the log.
        /// </summary>
        public void logInfo(string s)
        {
            this._rich.log(s, true);
        }
    }
}
