/*
 * Runs a TCP server. listen binds and starts a background accept thread. Each accepted socket
 * becomes a Session with a process-wide increasing id; it is stored in _sessions, gets its handler
 * from the ITSFactory when one is set, and is then served by its own background thread. That
 * thread reads available bytes into the session buffer for ISocketHandle.bytesReady, probes the
 * connection every 1000 ticks, and removes the session when it is dead or idle with no handler.
 * Writes and the liveness probe on one session are serialized by locking its socket.
 */
#region

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Valvobex.utils;

#endregion

namespace Valvobex.net.socket.tcp.server
{
    public class Session
    {
        /// <summary>
        /// Guards the static id counter, so ids start at 1 and are unique across all servers in the
        /// process.
        /// </summary>
        private static object _lock = new object();

        private static int _sid = 1;

        /// <summary>
        /// Per-session read buffer size of 102400 bytes. It is read when each Session is built, so
        /// a change affects only later sessions.
        /// </summary>
        public static int defaultCacheSize = 1024 * 100;

        private int _id;

        private Socket _sock;

        /// <summary>
        /// Stamped at creation, on each write and on reads that got data; checkIdle measures
        /// idleness from it.
        /// </summary>
        private long _lastMsgTime;

        /// <summary>
        /// Exposes the ByteArray backing array and length, so Receive can write straight into the
        /// buffer and then set how much of it is valid.
        /// </summary>
        private class Bytes : ByteArray
        {
            public Bytes(int len) : base(len)
            {
            }

            public byte[] bytes
            {
                get { return _byte; }
            }

            public void setLen(int len)
            {
                _length = len;
            }
        }

        private Bytes _bytes = new Bytes(defaultCacheSize);

        private ISocketHandle _recv;

        /// <summary>
        /// Makes close run only once and makes isConnected report false afterwards.
        /// </summary>
        private bool _broken = false;

        public Session(Socket sock)
        {
            _sock = sock;
            init();
        }

        private void init()
        {
            lock (_lock)
            {
                _id = _sid++;
            }

            _lastMsgTime = DateUtils.getNowTicks();
        }

        public int sessionID
        {
            get { return _id; }
        }

        public string remoteInfo
        {
            get
            {
                return _sock.RemoteEndPoint.ToString();
            }
        }

        public ISocketHandle recvHandle
        {
            set
            {
                _recv = value;
                // Binds the handler back to this session; assigning null detaches the old handler
                // without closing it.
                if (_recv != null)
                {
                    _recv.setSession(this);
                }
            }
        }

        /// <summary>
        /// Closes the socket and then the handler, ignoring errors from either, and drops the
        /// handler so no further bytesReady or idle calls reach it.
        /// </summary>
        public void close()
        {
            if (_sock != null)
            {
                if (!_broken)
                {
                    _broken = true;
                    try
                    {
                        _sock.Close();
                    }
                    catch
                    {
                    }

                    if (_recv != null)
                    {
                        try
                        {
                            _recv.close();
                        }
                        catch
                        {
                        }

                        _recv = null;
                    }
                }
            }
        }

        public void write(byte[] bytes)
        {
            write(bytes, 0, bytes.Length);
        }

        public bool isConnected()
        {
            if (_sock == null)
            {
                return false;
            }

            // Takes the same lock as write, which must not send while the check has the socket
            // non-blocking.
            lock (_sock)
            {
                if (_broken)
                {
                    return false;
                }

                if (!_sock.Connected)
                {
                    return false;
                }


                bool result = true;
                bool blockingState = _sock.Blocking;
                try
                {
                    // Readable with nothing to read means the peer closed. Otherwise a zero-byte
                    // non-blocking send tells a live socket (success or WouldBlock) from a dead
                    // one.
                    if (_sock.Poll(1, SelectMode.SelectRead) && _sock.Available == 0)
                    {
                        return false;
                    }

                    byte[] tmp = new byte[1];
                    _sock.Blocking = false;
                    _sock.Send(tmp, 0, SocketFlags.None);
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
                    return false;
                }
                finally
                {
                    try
                    {
                        _sock.Blocking = blockingState;
                    }
                    catch
                    {
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// A session is idle after 60000 ticks without traffic. With a handler, the handler gets
        /// idle() and false is returned, so the session stays; only sessions without a handler are
        /// reported for removal. _lastMsgTime is not reset here, so idle() is called again on each
        /// pass until traffic resumes. For example, a last message at 0 and now at 60000 counts as
        /// idle.
        /// </summary>
        internal bool checkIdle(long time)
        {
            bool isIdle = time - _lastMsgTime >= 60000;
            if (isIdle)
            {
                if (_recv != null)
                {
                    _recv.idle();
                    return false;
                }
            }

            return isIdle;
        }

        /// <summary>
        /// Locks the socket so concurrent writers and the liveness probe do not overlap. Send
        /// errors are ignored, and the idle stamp is renewed even if the send fails.
        /// </summary>
        public void write(byte[] bytes, int offset, int len)
        {
            lock (_sock)
            {
                _lastMsgTime = DateUtils.getNowTicks();
                try
                {
                    _sock.Send(bytes, offset, len, SocketFlags.None);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs on the session thread while bytes are buffered. Each pass receives at most the free
        /// buffer capacity, hands the filled buffer to the handler and clears it in finally, so
        /// bytes the handler leaves are not kept for the next chunk. Receive errors propagate to
        /// the caller, which decides whether to drop the session. The idle stamp moves only if the
        /// last chunk had data.
        /// </summary>
        internal void read(long time)
        {
            int recvLen = 0;
            while (_sock != null && _sock.Available > 0)
            {
                recvLen = 0;
                _bytes.position = _bytes.length;
                if (_bytes.capacity > _bytes.position)
                {
                    recvLen = _sock.Receive(_bytes.bytes, _bytes.position,
                        Math.Min(_sock.Available, _bytes.capacity - _bytes.position), SocketFlags.None);
                    _bytes.setLen(_bytes.position + recvLen);
                }

                try
                {
                    if (recvLen > 0 && _recv != null)
                    {
                        _recv.bytesReady(_bytes);
                    }
                }
                finally
                {
                    _bytes.clear();
                }
            }

            if (recvLen > 0)
            {
                _lastMsgTime = time;
            }
        }
    }

    public class TcpServer
    {
        private int _port;

        private Socket _socket;

        private ITSFactory _factory;

        private Thread _threadSelect;

        private Dictionary<int, Session> _sessions = new Dictionary<int, Session>();

        public TcpServer()
        {
        }

        public TcpServer(int port)
        {
            _port = port;
        }


        public void setFactory(ITSFactory factory)
        {
            _factory = factory;
        }

        private void listen()
        {
            listen(_port);
        }

        private bool listen(int port)
        {
            return listen("0.0.0.0", port);
        }

        public bool listen(string ip, int port)
        {
            // If the server is already listening on this port, it returns true without rebinding;
            // the ip is not compared.
            if (_port == port && _socket != null)
            {
                return true;
            }


            if (_socket != null)
            {
                try
                {
                    _socket.Close();
                }
                catch
                {
                }
            }

            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                _socket.Bind(new IPEndPoint(IPAddress.Parse(ip), port));
                // Backlog of 100 pending connections; on a bind or listen failure, the socket is
                // discarded and false is returned.
                _socket.Listen(100);
            }
            catch (Exception)
            {
                Console.WriteLine("bind error: " + port.ToString());
                _socket.Close();
                _socket = null;
                return false;
            }

            _threadSelect = new Thread(watch);
            // A background thread, so it does not keep the process alive.
            _threadSelect.IsBackground = true;
            _threadSelect.Start();
            return true;
        }

        public bool isOpen()
        {
            return _socket != null;
        }

        /// <summary>
        /// Closes the listener (Disconnect after Close throws and is ignored), closes and forgets
        /// every session, and aborts the accept thread. Session threads end on their own, because a
        /// closed session reports not connected at its next check.
        /// </summary>
        public void close()
        {
            if (_socket != null)
            {
                try
                {
                    _socket.Close();
                }
                catch
                {
                }

                try
                {
                    _socket.Disconnect(false);
                }
                catch
                {
                }

                _socket = null;
            }

            if (_sessions != null)
            {
                lock (_sessions)
                {
                    foreach (KeyValuePair<int, Session> kvs in _sessions)
                    {
                        kvs.Value.close();
                    }

                    _sessions.Clear();
                }
            }

            if (_threadSelect != null)
            {
                try
                {
                    _threadSelect.Abort();
                }
                catch
                {
                }

                _threadSelect = null;
            }
        }

        private static TimeSpan _sleep = TimeSpan.FromMilliseconds(1);

        /// <summary>
        /// Accept blocks until a client arrives. After close, Accept throws and _socket is null, so
        /// the loop ends. The handler is attached before the session thread starts, so the first
        /// read already sees it.
        /// </summary>
        private void watch()
        {
            Socket sock = null;
            while (true)
            {
                if (_socket == null)
                {
                    break;
                }

                try
                {
                    sock = _socket.Accept();
                }
                catch (Exception)
                {
                    sock = null;
                }

                if (sock != null)
                {
                    Console.WriteLine("some enter");
                    Session session = new Session(sock);
                    lock (_sessions)
                    {
                        _sessions.Add(session.sessionID, session);
                    }

                    if (_factory != null)
                    {
                        session.recvHandle = _factory.getRecvHandle(session);
                    }

                    Thread t = new Thread(recv);
                    t.IsBackground = true;
                    t.Start(session);
                }
                else
                {
                    Thread.Sleep(1);
                }
            }
        }

        public int getNum()
        {
            lock (_sessions)
            {
                return _sessions.Count;
            }
        }

        /// <summary>
        /// Writes to each session in turn while holding the session map lock, so a slow send to one
        /// session delays the rest and keeps the accept thread from registering new sessions.
        /// </summary>
        public void broadcast(byte[] bytes)
        {
            lock (_sessions)
            {
                foreach (KeyValuePair<int, Session> kvs in _sessions)
                {
                    kvs.Value.write(bytes);
                }
            }
        }

        /// <summary>
        /// Per-session loop that reads first. On an error, the session is dropped if it is
        /// disconnected or the error is a SocketException other than WouldBlock; other exceptions
        /// on a live session are ignored. Every 1000 ticks the connection is probed, and checkIdle
        /// may end the session. Each exit removes the session from the map before closing it, and
        /// the loop sleeps 1 ms per pass.
        /// </summary>
        private void recv(Object obj)
        {
            long now = 0, lastCheckTime = 0;
            Session session = obj as Session;
            if (session != null)
            {
                while (true)
                {
                    now = DateUtils.getNowTicks();
                    try
                    {
                        session.read(now);
                    }
                    catch (Exception e)
                    {
                        //断掉
                        if (session.isConnected())
                        {
                            if (e is SocketException)
                            {
                                if ((e as SocketException).NativeErrorCode.Equals((int)SocketError.WouldBlock))
                                {
                                }
                                else
                                {
                                    lock (_sessions)
                                    {
                                        _sessions.Remove(session.sessionID);
                                    }

                                    session.close();
                                    break;
                                }
                            }
                        }
                        else
                        {
                            lock (_sessions)
                            {
                                _sessions.Remove(session.sessionID);
                            }

                            session.close();
                            break;
                        }
                    }

                    if (now - lastCheckTime > 1000)
                    {
                        lastCheckTime = now;
                        if (!session.isConnected())
                        {
                            lock (_sessions)
                            {
                                _sessions.Remove(session.sessionID);
                            }

                            session.close();
                            //退出
                            return;
                        }
                    }

                    if (session.checkIdle(now))
                    {
                        lock (_sessions)
                        {
                            _sessions.Remove(session.sessionID);
                        }

                        session.close();
                        return;
                    }

                    try
                    {
                        Thread.Sleep(_sleep);
                    }
                    catch
                    {
                    }
                }
            }
        }
    }
}
