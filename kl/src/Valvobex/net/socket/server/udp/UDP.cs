/*
 * Runs one UDP socket bound to a local endpoint, with a default remote endpoint for send. connect
 * binds it and starts a receive thread. That thread records each distinct sender once and forwards
 * every datagram's bytes and sender to the IClientMsgHandle. broadcast sends to every sender
 * recorded so far. The peer list and its key set are touched only under lock(_dict), which the
 * receive thread and broadcast share.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Valvobex.utils;
using System.Linq;

#endregion

namespace Valvobex.net.socket.server.udp
{
    internal class Udp
    {
        private bool _isOpen = false;

        private Socket _sock;

        private IPEndPoint _ip;

        private int _localPort, _port;
        private Thread _thread = null;

        /// <summary>
        /// Senders in first-seen order, used by broadcast; _dict holds their "address:port" keys so
        /// each sender is added only once.
        /// </summary>
        private List<IPEndPoint> _arrAll = new List<IPEndPoint>();
        private Hashtable _dict = new Hashtable();

        private IClientMsgHandle _msgHandle;

        public Udp()
        {
            init();
        }

        private void init()
        {
            _sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        }

        /// <summary>
        /// Parses the remote address, then binds locally; a failure in either returns false and
        /// starts no thread. The thread object is made only when none exists, and any exception
        /// from Start is ignored.
        /// </summary>
        public bool connect(string localIp, string ip, int localPort, int port)
        {
            _localPort = localPort;
            _port = port;
            try
            {
                
                _ip = new IPEndPoint(IPAddress.Parse(ip), port);
                
                _sock.Bind(new IPEndPoint(IPAddress.Parse(localIp), localPort));
                _isOpen = true;
            }
            catch (Exception)
            {
                _isOpen = false;
            }

            if (_isOpen)
            {
                if (_thread == null)
                {
                    _thread = new Thread(recv);
                }

                try
                {
                    _thread.Start();
                }
                catch
                {
                }
            }

            return _isOpen;
        }

        public void close()
        {
            _sock.Close();
            // A closed socket cannot be bound again, so a fresh unbound one is made for the next
            // connect, and known senders are forgotten.
            _sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            _isOpen = false;
            lock (_dict)
            {
                _arrAll.Clear();
                _dict.Clear();
            }

            if (_thread != null)
            {
                _thread.Abort();
                _thread = null;
            }
        }

        public void setRecv(IClientMsgHandle msgHandle)
        {
            _msgHandle = msgHandle;
        }

        public bool isOpen()
        {
            return _isOpen;
        }

        public int localPort
        {
            get { return _localPort; }
        }

        public int port
        {
            get { return _port; }
        }

        public int getNum()
        {
            lock (_dict)
            {
                return _arrAll.Count;
            }
        }

        public void send(byte[] bytes)
        {
            try
            {
                _sock.SendTo(bytes, _ip);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends while holding the peer lock, so the receive thread cannot add a sender
        /// mid-broadcast; send errors are ignored per peer.
        /// </summary>
        public void broadcast(byte[] bytes)
        {
            int num = 0;
            lock (_dict)
            {
                num = _arrAll.Count;
                for (int i = 0; i < num; ++i)
                {
                    send(_arrAll[i], bytes);
                }
            }
        }

        public void send(string ip, int port, byte[] bytes)
        {
            try
            {
                _sock.SendTo(bytes, new IPEndPoint(IPAddress.Parse(ip), port));
            }
            catch (Exception)
            {
            }
        }

        public void send(IPEndPoint point, byte[] bytes)
        {
            try
            {
                _sock.SendTo(bytes, point);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Polls every 1 ms while closed. A new endpoint is made for each datagram because
        /// ReceiveFrom replaces it with the sender. On any receive error, len becomes 0 and nothing
        /// is forwarded. The same 1024-byte buffer is handed to the handler each time and is
        /// overwritten by the next datagram.
        /// </summary>
        private void recv()
        {
            int len;
            string key;
            byte[] bytes = new byte[1024];
            EndPoint point = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                if (_isOpen)
                {
                    try
                    {
                        point = new IPEndPoint(IPAddress.Any, 0);
                        len = _sock.ReceiveFrom(bytes, ref point);
                        key = (point as IPEndPoint).Address.ToString() + ":" + (point as IPEndPoint).Port.ToString();
                        lock (_dict)
                        {
                            if (!_dict.Contains(key))
                            {
                                _dict.Add(key, true);
                                _arrAll.Add(point as IPEndPoint);
                            }
                        }
                    }
                    catch
                    {
                        len = 0;
                    }

                    if (len > 0 && _msgHandle != null)
                    {
                        _msgHandle.packData(bytes, len, point as IPEndPoint);
                    }
                }

                Thread.Sleep(1);
            }
        }
    }
}
