/*
 * Runs one asynchronous TCP client connection and hands connection events and received messages to
 * the shared NetworkManager as NetBitStream packets. Connect starts BeginConnect, and
 * ConnectionCallback then starts a read loop that alternates between ReceiveHeader and
 * ReceiveBody. ReceiveHeader reads a two-byte length, and ReceiveBody fills the rest of the
 * message before queueing it and starting the next header. Status events use code 1 for connected,
 * 2 for connection lost and 3 for connect failed, each offset by the client id. Send writes one
 * encoded stream per call, and SendCallback can end the gate or server connection afterwards.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace LuaFramework
{
    public class NetTCPClient
    {
        /// <summary>
        /// Added to every status code in PushPacket, so the manager can tell this client's events
        /// from another client's; it is also copied to ClientId on every queued packet.
        /// </summary>
        public ushort _id;
        /// <summary>
        /// Assigned to the socket's SendTimeout and ReceiveTimeout only after a connection
        /// succeeds.
        /// </summary>
        public int _sendTimeout = 3;
        public int _revTimeout = 3;

        bool bSend;
        NetworkManager _netMgr;

        public Socket _socket;
        /// <summary>
        /// Bytes of the current message received so far, header included; it is shared by
        /// ReceiveHeader and ReceiveBody and reset to 0 before each new header.
        /// </summary>
        int iNowReceive;
        /// <summary>
        /// Set by each Send and read later by SendCallback, so it reflects the most recent Send
        /// call.
        /// </summary>
        bool blnNeedClose;
        
        /// <summary>
        /// 有的SDK对IP的改动，导致应用商店审核的时候连接游戏服务器连接不上
        /// </summary>
        public NetTCPClient(ushort iID)
        {
            _id = iID;
            // The manager is looked up once here and receives every packet and status event this
            // client produces.
            _netMgr = AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        }

        [DllImport("__Internal")]
        private static extern string getIPv6(string mHost, string mPort);

        public static string GetIPv6(string mHost, string mPort)
        {
            return mHost + "&&ipv4";
        }

        void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
        {

            // The defaults stay in place unless the lookup returns a second part equal to "ipv6";
            // an exception is only logged, and the original address is kept.
            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                string mIPv6 = GetIPv6(serverIp, serverPorts);
                if (!string.IsNullOrEmpty(mIPv6))
                {
                    string[] mStrTbl = Regex.Split(mIPv6, "&&");
                    if (mStrTbl != null && mStrTbl.Length >= 2)
                    {
                        string strIPType = mStrTbl[1];
                        if (strIPType == "ipv6")
                        {
                            newServerIp = mStrTbl[0];
                            mIPType = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("GetIPv6 error:" + e);
            }
        }

        /// <summary>
        /// Client的Socket连接
        /// </summary>
        /// <param name="address">地址</param>
        /// <param name="remotePort">端口</param>
        public bool Connect(string address, int remotePort)
        {
            // An existing connected socket is kept and reported as success, and no new connection
            // is started.
            if (_socket != null && _socket.Connected)
            {
                Debug.LogError("当前已有SOCKET");
                return true;
            }
            try
            {
                // Only the iOS build in the audit state resolves the address family through
                // getIPType; every other case takes the family from the parsed address.
                if (AppConst.iAppPlatform == (int)PlatFormType.IOS && AppConst.iAppNowStates == Contans.APP_STATES_APPAUDIT)
                {
                    string newServerIp = string.Empty;
                    AddressFamily mAddressFamily = AddressFamily.InterNetwork;
                    string serverPorts = remotePort + string.Empty;

                    getIPType(address, serverPorts, out newServerIp, out mAddressFamily);
                    GameUtils.doDebug("newServerIp=" + newServerIp + "----addressFamily=" + mAddressFamily.ToString());
                    if (!string.IsNullOrEmpty(newServerIp))
                        address = newServerIp;
                    // IPAddress.Parse accepts only literal addresses, so a host name throws here
                    // and is reported as code 3 by the catch.
                    IPAddress ipAdress = IPAddress.Parse(address);
                    IPEndPoint rPoint = new IPEndPoint(ipAdress, remotePort);
                    _socket = new Socket(mAddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    // BeginConnect returns at once, so a true result only means the attempt
                    // started; success or failure arrives in ConnectionCallback.
                    _socket.BeginConnect(rPoint, ConnectionCallback, _socket);
                }
                else
                {
                    IPAddress ipAdress = IPAddress.Parse(address);
                    IPEndPoint rPoint = new IPEndPoint(ipAdress, remotePort);
                    _socket = new Socket(ipAdress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    _socket.BeginConnect(rPoint, ConnectionCallback, _socket);
                }
            }
            catch (Exception ex)
            {
            
                PushPacket(3, ex.Message);
                return false;
            }
			return true;
		}

		private void PushPacket(ushort msgid,string exception)
		{
            NetBitStream bts = new NetBitStream();
            // Convert.ToUInt16 throws OverflowException when the sum is above 65535; for example,
            // id 100 with code 2 gives message id 102.
            bts._msgId = Convert.ToUInt16(msgid + _id);
            bts.ClientId = _id;
			_netMgr.AddMessageBitStream(bts);
		}

        /// <summary>
        /// 连接的回调
        /// </summary>
        /// <param name="ar">监听到的回调结果</param>
        private void ConnectionCallback(IAsyncResult ar)
        {
            NetBitStream bits = new NetBitStream();
            bits._socket = (Socket)ar.AsyncState;
            try
            {
                //连接成功，Socket已经建立了
                _socket.EndConnect(ar);
                _socket.SendTimeout = _sendTimeout;
                _socket.ReceiveTimeout = _revTimeout;
                // The connected event is queued before the first read is started, so the manager
                // sees it before any message from this client.
                PushPacket(1, string.Empty);
                GameUtils.doDebug("连接后开始接受消息" + 1);
                iNowReceive = 0;
                // Asks for exactly the two header bytes; ReceiveHeader loops until both have
                // arrived.
                _socket.BeginReceive(bits.BYTES, 0, 2, SocketFlags.None, ReceiveHeader, bits);
            }
            catch (Exception ex)
            {
                // Refused connections report code 3 and other socket errors report code 2; other
                // exception types push nothing but still close the socket.
                if (ex.GetType() == typeof(System.Net.Sockets.SocketException))
                {
                    //10061:连接服务器失败，可能是服务器未启动！
                    if (((SocketException)ex).SocketErrorCode == SocketError.ConnectionRefused)
                    {
                        PushPacket(3, ex.Message);
                    }
                    else
                    {
                        GameUtils.doDebug("连接丢失1--id" + _id);
                        PushPacket(2, ex.Message);
                    }
                }
                Disconnect(0);
            }
        }

        /// <summary>
        /// Client的Socket断开
        /// </summary>
        /// <param name="timeout">超时</param>
        public void Disconnect(int timeout)
        {
            if (_socket == null)
                return;
            GameUtils.doDebug("出现了断线");
            try
            {
                // Only a connected socket has its receive side shut down and the timeout passed to
                // Close; in both branches the field is cleared, which ReceiveHeader checks.
                if (_socket.Connected)
                {
                    _socket.Shutdown(SocketShutdown.Receive);
                    _socket.Close(timeout);
                    _socket = null;
                }
                else
                {
                    _socket.Close();
                    _socket = null;
                }
            }
            catch (System.Exception ex)
            {
                GameUtils.doDebug("出现了断线" + ex);
            }
        }

        private void ReceiveHeader(IAsyncResult ar)
        {
            if (_socket == null)
                return;
            NetBitStream bits = (NetBitStream)ar.AsyncState;
            try
            {
                int iReceiveNum = _socket.EndReceive(ar);
                // A read of zero bytes means the peer closed the stream, so the socket is closed
                // and code 2 is queued.
                if (iReceiveNum < 1)
                {
                    Disconnect(0);
                    GameUtils.doDebug("连接丢失2--id" + _id);
                    PushPacket(2, string.Empty);
                    return;
                }
                iNowReceive += iReceiveNum;
                // A single byte can arrive alone; the next read asks only for the missing byte, at
                // offset 1.
                if (iNowReceive < 2)
                {
                    _socket.BeginReceive(bits.BYTES, iNowReceive, 2 - iNowReceive, SocketFlags.None, ReceiveHeader, bits);
                    return;
                }
                bits.DecodeLenght();
                iNowReceive = 2;//把消息长度读出来了
                // The body read starts at offset 2 and asks for MsgLength - 2 bytes, so the length
                // includes the two header bytes; for example, MsgLength 10 reads 8 bytes into
                // BYTES[2..9].
                if (bits.MsgLength <= 1024)
                {
                    _socket.BeginReceive(bits.BYTES, 2, bits.MsgLength - 2, SocketFlags.None, ReceiveBody, bits);
                }
                else
                {
                    // Longer messages start with a 1022-byte read, which brings the total to 1024;
                    // ReceiveBody reads the rest in chunks.
                    _socket.BeginReceive(bits.BYTES, 2, 1024 - 2, SocketFlags.None, ReceiveBody, bits); //满了就读1024
                }
            }
            catch (Exception ex)
            {
                GameUtils.doDebug("连接丢失3--id" + _id);
                PushPacket(2, ex.Message);
                Disconnect(0);
            }
        }

        /// <summary>
        /// 接收到Server端的消息
        /// </summary>
        /// <param name="ar">监听到的消息</param>
        private void ReceiveBody(IAsyncResult ar)
        {
            NetBitStream bits = (NetBitStream)ar.AsyncState;
            try
            {
                int iReceiveNum = _socket.EndReceive(ar);
                if (iReceiveNum < 1)
                {
                    Disconnect(0);
                    GameUtils.doDebug("连接丢失4--id" + _id);
                    PushPacket(2, string.Empty);
                    return;
                }
                iNowReceive += iReceiveNum;
                if (iNowReceive < bits.MsgLength)//还没消息没满
                {
                    // Each later read asks for at most 1024 bytes. For MsgLength 3000 with full
                    // reads, the total goes from 1024 to 2048, and then 952 more bytes bring it to
                    // 3000.
                    if (iNowReceive + 1024 > bits.MsgLength)//不满1024
                    {
                        _socket.BeginReceive(bits.BYTES, iNowReceive, bits.MsgLength - iNowReceive, SocketFlags.None, ReceiveBody, bits);
                    }
                    else
                    {
                        _socket.BeginReceive(bits.BYTES, iNowReceive, 1024, SocketFlags.None, ReceiveBody, bits); //满了就读1024
                    }
                }
                else
                {
                    // The completed stream is handed to the manager, and a fresh NetBitStream
                    // receives the next header, so the queued buffer is not overwritten.
                    bits.ClientId = _id;
                    _netMgr.AddMessageBitStream(bits);
                    NetBitStream h = new NetBitStream();
                    iNowReceive = 0;
                    _socket.BeginReceive(h.BYTES, 0, 2, SocketFlags.None, ReceiveHeader, h);
                }
            }
            catch (Exception ex)
            {
                GameUtils.doDebug("连接丢失5--id" + _id);
                PushPacket(2, ex.Message);
                Disconnect(0);
            }
        }

        public void Send(NetBitStream bts, bool blnClose = false)
        {
            if (_socket == null || !_socket.Connected)
                return;
            // The header is encoded before the write, so bts.Length and BYTES cover the full
            // framed message.
            bts.EncodeHeader();
            blnNeedClose = blnClose;
            bSend = true;
            NetworkStream ns;
            // A new NetworkStream wraps the socket for each send, and SendCallback closes it after
            // the write finishes.
            lock (_socket)
            {
                ns = new NetworkStream(_socket);
            }
            // A write failure that occurs while the write is being started is reported as code 2
            // and closes the socket.
            if (ns.CanWrite)
            {
                try
                {
                    ns.BeginWrite(bts.BYTES, 0, bts.Length, SendCallback, ns);
                }
                catch (Exception)
                {
                    GameUtils.doDebug("连接丢失6--id" + _id);
                    PushPacket(2, string.Empty);
                    Disconnect(0);
                    return;
                }
            }
        }

        public void SendCallback(IAsyncResult ar)
        {
            try
            {
                NetworkStream s = (NetworkStream)ar.AsyncState;
                s.EndWrite(ar);
                // The stream is flushed and closed only after EndWrite, so the data is written
                // before any requested connection end runs.
                s.Flush();
                s.Close();
                if (blnNeedClose)
                {
                    // The connection end that runs depends on which manager id matches this
                    // client's id; an id that matches neither causes no action.
                    if (_id == _netMgr.iGateClientID)
                    {
                        _netMgr.EndGateConnect();
                    }
                    if (_id == _netMgr.iServerClientID)
                    {
                        _netMgr.EndServerConnect();
                    }
                }
            }
            catch (Exception)
            {
                GameUtils.doDebug("连接丢失7--id" + _id);
                PushPacket(2, string.Empty);
                Disconnect(0);
            }
        }
    }
}
