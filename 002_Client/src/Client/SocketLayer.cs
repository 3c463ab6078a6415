using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using GameBase.LogExt;

namespace Client
{
    /// <summary>
    /// One TCP connection for ProtoLayer. Connect runs in the background and its result is handed to the connect callback
    /// in Update, on the main thread; the socket counts as connected from then on. Receive never waits: it gives what has arrived, and finds a connection that the
    /// other side closed. A failed send or receive closes the socket; after Close, Connect opens a new one.
    /// </summary>
    public class SocketLayer
    {
        Socket _socket;
        bool _open;
        ConnectSocketDelegate _connectCallback;
        /// <summary>The socket whose connect has finished, and how; read and cleared by Update.</summary>
        Socket _finishedSocket;
        bool _connectResult;
        readonly object _lock = new object();
        Task _sending = Task.CompletedTask;

        public void SetConnectSocketCallback(ConnectSocketDelegate callback)
        {
            _connectCallback = callback;
        }

        public bool Connected
        {
            get { return _open && _socket.Connected; }
        }

        public void Connect(string host, int port)
        {
            Close();
            Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.NoDelay = true;
            _socket = socket;
            socket.ConnectAsync(host, port).ContinueWith(t =>
            {
                lock (_lock)
                {
                    _finishedSocket = socket;
                    _connectResult = t.Status == TaskStatus.RanToCompletion;
                }
            });
        }

        /// <summary>Raises the connect callback once the connect of the current socket has finished.</summary>
        public void Update()
        {
            bool result;
            lock (_lock)
            {
                if (_finishedSocket == null || _finishedSocket != _socket)
                {
                    return;
                }
                _finishedSocket = null;
                result = _connectResult;
            }
            _open = result;
            if (!result)
            {
                Close();
            }
            if (_connectCallback != null)
            {
                _connectCallback(result);
            }
        }

        /// <summary>Up to size bytes that have arrived, into buffer; 0 when none has.</summary>
        public int Receive(byte[] buffer, int size)
        {
            if (!Connected)
            {
                return 0;
            }
            try
            {
                int available = _socket.Available;
                if (available == 0)
                {
                    if (!IsSocketConnected())
                    {
                        Log.Debug("Socket closed by the server");
                        Close();
                    }
                    return 0;
                }
                return _socket.Receive(buffer, 0, Math.Min(Math.Min(available, size), buffer.Length), SocketFlags.None);
            }
            catch (Exception e)
            {
                Log.Debug("Socket receive failed: " + e.Message);
                Close();
                return 0;
            }
        }

        public void SendBytes(byte[] bytes)
        {
            if (!Connected)
            {
                return;
            }
            try
            {
                _socket.Send(bytes);
            }
            catch (Exception e)
            {
                Log.Debug("Socket send failed: " + e.Message);
                Close();
            }
        }

        /// <summary>Sends in the background, in the order of the calls; a failure closes the socket.</summary>
        public void SendBytesAsync(byte[] bytes)
        {
            Socket socket = _socket;
            if (!Connected)
            {
                return;
            }
            _sending = _sending.ContinueWith(t =>
            {
                try
                {
                    socket.Send(bytes);
                }
                catch (Exception e)
                {
                    Log.Debug("Socket send failed: " + e.Message);
                    socket.Dispose();
                }
            });
        }

        /// <summary>Whether the other side still holds the connection: it has not closed it, or has sent more since.</summary>
        public bool IsSocketConnected()
        {
            return Connected && !(_socket.Poll(0, SelectMode.SelectRead) && _socket.Available == 0);
        }

        public void Close()
        {
            _open = false;
            if (_socket != null)
            {
                _socket.Dispose();
                _socket = null;
            }
        }
    }
}
