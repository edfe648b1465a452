/*
 * Runs the client's two TCP links, one to a gate server and one to a game server, and turns their
 * replies into shared game state each frame. Socket callbacks hand decoded packets to
 * AddMessageBitStream, which parks them in waitAddList. Update first drops the ids handled in the
 * previous frame, then moves parked packets into packetsQueue, which holds at most one packet per
 * message id, and dispatches each packet by id. Connection events arrive as packets whose id is a
 * client id plus 1, 2 or 3, and they drive login, character creation and the automatic reconnect
 * chain through iReConnect. Parsed replies update AppDelegate fields and are then passed to every
 * delegate registered with AddMessageDelegate, while the Send methods write only while the
 * matching link is connected.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using static MessageIdentifiers;
using DG.Tweening;
using LitJson;

namespace LuaFramework {
    /// <summary>
    /// Holds both links, the packet queue and all reply parsing in one component; Update must run
    /// every frame for any reply to reach its listeners.
    /// </summary>
    public class NetworkManager : Manager {
        /// <summary>
        /// Link to the gate server; SendGateConnect replaces it with a new client each time, after
        /// disconnecting the old one.
        /// </summary>
        private NetTCPClient clientGate;
        /// <summary>
        /// Link to the game server, replaced on every SendConnect in the same way as clientGate.
        /// </summary>
        private NetTCPClient client;
        /// <summary>
        /// Last stream passed to a server send. It is cleared after a write, but stays set when the
        /// server is not connected, until the next send overwrites it.
        /// </summary>
        private NetBitStream sendStream;
        /// <summary>
        /// Gate counterpart of sendStream, used by SendToGate, SendToGateNoLoading and the gate
        /// close request.
        /// </summary>
        private NetBitStream sendGateStream;
        /// <summary>
        /// Set true only by Update when the gate connected event arrives, and set false by
        /// SendGateConnect, EndGateConnect and the gate lost event; every gate send is skipped
        /// while it is false.
        /// </summary>
        public bool bGateConnected; // 收发器连接状态  
        /// <summary>
        /// Same rule for the game server: set by the server connected event, cleared by
        /// SendConnect, EndServerConnect and the server lost event.
        /// </summary>
        private bool bConnected; // 收发器连接状态  
        /// <summary>
        /// When true, a server lost event starts no automatic reconnect; Unload and OnDestroy set
        /// it and SendConnect clears it.
        /// </summary>
        private bool bEnd;
        /// <summary>
        /// When true, a gate-lost event is treated as intended and shows no dialog. It is set by
        /// EndGateConnect and cleared when a gate connects.
        /// </summary>
        public bool bGateEnd;
        protected static NetworkManager _instance = null;
        private static Queue Packets = new Queue();
        /// <summary>
        /// Listener signature; each registered delegate receives every reply that Update forwards,
        /// after whatever fields Update has already read from the stream.
        /// </summary>
        public delegate void ReceiveMessageDelegate(NetBitStream bitStream);
        /// <summary>
        /// Listeners kept in registration order; a delegate added twice is called twice.
        /// </summary>
        private List<ReceiveMessageDelegate> delegateList = new List<ReceiveMessageDelegate>();
        /// <summary>
        /// Ids whose packets were handled this frame. Update's handlers cannot remove from
        /// packetsQueue while enumerating it, so they record ids here and checkRemoveList removes
        /// them at the start of the next Update.
        /// </summary>
        private List<int> removeList = new List<int>();
        /// <summary>
        /// Packets received but not yet queued, either because they just arrived or because a
        /// packet with the same id is still waiting in packetsQueue.
        /// </summary>
        private List<NetBitStream> waitAddList = new List<NetBitStream>();
        /// <summary>
        /// Packets ready for dispatch, keyed by MsgId, so only one packet per id is pending at a
        /// time; being static, it is shared by every NetworkManager instance.
        /// </summary>
        private static Hashtable packetsQueue = new Hashtable();

        /// <summary>
        /// Update treats this id plus 1 as the gate connected event, plus 2 as gate lost and plus 3
        /// as gate connect failed, e.g. 1001, 1002 and 1003.
        /// </summary>
        public ushort iGateClientID = 1000;
        /// <summary>
        /// Same scheme for the server link: 2001 connected, 2002 lost, 2003 failed. These ids share
        /// packetsQueue with real message ids, so they must not collide with them.
        /// </summary>
        public ushort iServerClientID = 2000;

        private bool blnAddHeartSend;

        /// <summary>
        /// Category of the last GetItemList request; the BAG_ITEMLIST reply uses it to decide which
        /// item dictionaries to rebuild, so it only matches the reply when requests do not overlap.
        /// </summary>
        private byte iGetItemCategory;

        /// <summary>
        /// Air id of the last GetUnionMapListByAirID request; 0 makes the reply rebuild the full
        /// grouped list, any other value only the display list.
        /// </summary>
        private int iGetUnionMapListAirID;

        /// <summary>
        /// Reconnect stage: 0 idle, 1 started by SendReConnect, 2 login sent, 3 create sent. Any
        /// value above 0 makes the reply handlers continue the chain instead of broadcasting;
        /// SendCloseServerConnect sets -1 so the following server loss starts no reconnect, and the
        /// BAG_ITEMLIST reply or a connected event outside a reconnect sets it back to 0.
        /// </summary>
        private int iReConnect;
        /// <summary>
        /// Consecutive connect failures; reset on any successful connection and by SendReConnect.
        /// During a reconnect, a value above 10 makes the failure handlers stop retrying and send
        /// the player to login.
        /// </summary>
        private long iReConnectTime;
        /// <summary>
        /// Set by the server lost event and cleared when the server connects; when the gate
        /// connects during a reconnect, this decides whether the chain is resumed.
        /// </summary>
        private bool blnServerConnectLost;
        /// <summary>
        /// Set by the gate lost event and cleared when the gate connects.
        /// </summary>
        private bool blnGateConnectLost;
        /// <summary>
        /// Set by GetMainCity; when true the MAIN_GETCITY reply is forwarded unparsed to the
        /// listeners instead of updating AppDelegate.cityClassMy.
        /// </summary>
        private bool blnLua;
        /// <summary>
        /// Lowest SCROE_SURPLUS score seen so far; -1 means none has been received yet.
        /// </summary>
        private int MidScore = -1;
        public int count;
        /// <summary>
        /// 连接
        /// </summary>
        public void SendGateConnect() {
            // Dropping the old client first keeps a single gate client; old and new clients use
            // the same id, so their events share 1001 to 1003.
            if(clientGate != null) {
                clientGate.Disconnect(0);
            }

            // Sends are held back from here until Update sees the connected event for the new
            // client.
            bGateConnected = false;
            // The loading dialog is hidden by Update when the connected, failed or lost event is
            // handled.
            DialogManager.ShowLoadingDialog();
            clientGate = new NetTCPClient(iGateClientID);
            clientGate.Connect(AppConst.GateSocketAddress, AppConst.GateSocketPort);
        }

        /// <summary>
        /// 连接
        /// </summary>
        public void SendConnect() {
            if(client != null) {
                client.Disconnect(0);
            }
            // A deliberate connect re-enables automatic reconnect after Unload or OnDestroy set
            // bEnd.
            bEnd = false;

            bConnected = false;
            DialogManager.ShowLoadingDialog();
            client = new NetTCPClient(iServerClientID);
            client.Connect(AppConst.SocketAddress, AppConst.SocketPort);
        }

        /// <summary>
        /// gate断开连接
        /// </summary>
        public void DisGateConnect() {
            // Toggles the gate link: a connected gate is closed on purpose, any other state starts
            // a new connection.
            if(bGateConnected) {
                EndGateConnect();
            } else {
                SendGateConnect();
            }
        }

        /// <summary>
        /// gate断开连接
        /// </summary>
        public void EndGateConnect() {
            // Only a connected gate is closed; otherwise nothing changes, bGateEnd included.
            if(bGateConnected) {
                bGateEnd = true;
                bGateConnected = false;
                clientGate.Disconnect(0);
            }
        }

        /// <summary>
        /// server断开连接
        /// </summary>
        public void disConnect() {
            // Toggles the server link the same way: a connected server is closed, any other state
            // starts a new connection.
            if(bConnected) {
                EndServerConnect();
            } else {
                SendConnect();
            }
        }

        /// <summary>
        /// server断开连接
        /// </summary>
        public void EndServerConnect() {
            // bConnected is cleared before Disconnect so no send or heartbeat uses the closing
            // client; bEnd is not touched here, only Unload and OnDestroy set it.
            if(bConnected) {
                bConnected = false;
                client.Disconnect(0);
            }
        }

        /// <summary>
        /// 用于查看需要加入队列的信息
        /// </summary>
        public void checkWaitList() {
            // Count is read before the lock; packets added between that read and the lock stay at
            // the end of the list and are picked up on a later call.
            int iLength = waitAddList.Count;
            // The list is walked backwards so that RemoveAt does not shift entries not yet
            // visited. Among duplicates of one id, the one added last enters the queue first.
            // The socket's callbacks add to the list from their own threads.
            lock(waitAddList)
            for(int i = iLength; i > 0; i--) {
                NetBitStream bitStream = waitAddList[i - 1];
                // A packet whose id is already queued stays in waitAddList until the queued one is
                // handled and removed, e.g. two 2002 events arriving together are dispatched in
                // two consecutive frames.
                if(!packetsQueue.ContainsKey(bitStream.MsgId)) {
                    packetsQueue.Add(bitStream.MsgId, bitStream);
                    waitAddList.RemoveAt(i - 1);
                }
            }
        }
        /// <summary>
        /// 用于查看需要清空列表的信息
        /// </summary>
        public void checkRemoveList() {
            // Runs before checkWaitList in Update, so an id handled in the previous frame frees
            // its slot before the next packet with that id is queued; Hashtable.Remove ignores ids
            // that are not present.
            int iLength = removeList.Count;
            for(int i = iLength; i > 0; i--) {
                packetsQueue.Remove(removeList[i - 1]);
                removeList.RemoveAt(i - 1);
            }
        }

        /// <summary>
        /// 获取对应id的消息
        /// </summary>
        public NetBitStream getBitSteamById(UInt16 msId) {
            // Linear scan comparing each key as an int. Removing inside the foreach works only
            // because the method returns at once; the packet bypasses removeList and Update never
            // sees it. Returns null when no packet with that id is queued.
            foreach(DictionaryEntry item in packetsQueue) {
                if(int.Parse(item.Key.ToString()) == msId) {
                    NetBitStream netBitStream = item.Value as NetBitStream;
                    packetsQueue.Remove(item.Key);
                    return netBitStream;
                }
            }

            return null;
        }

        /// <summary>
        /// 接受消息
        /// </summary>
        public void AddMessageDelegate(ReceiveMessageDelegate messageDelegate) {
            // Duplicates are not filtered, so registering the same delegate twice makes it run
            // twice per message.
            delegateList.Add(messageDelegate);
        }
        /// <summary>
        /// 接受消息
        /// </summary>
        public void DelMessageDelegate(ReceiveMessageDelegate messageDelegate) {
            // List.Remove takes out only the first equal delegate, so one registered twice needs
            // two calls; a delegate that was never added is ignored.
            if(messageDelegate != null) {
                delegateList.Remove(messageDelegate);
            }
        }

        public void broadcastMessage(NetBitStream netBitStream) {
            // Every listener receives every forwarded message and has to check MsgId itself. Count
            // is read on each pass, so a listener added during a broadcast is called in the same
            // pass.
            for(int i = 0; i < delegateList.Count; i++) {
                ReceiveMessageDelegate item = delegateList[i];
                item(netBitStream);
            }
        }

        /// <summary>
        /// 接受信息
        /// </summary>
        /// <param name="bitStream"></param>
        public void AddMessageBitStream(NetBitStream bitStream) {
            // The header is decoded here, on the caller's thread, so MsgId is ready when
            // checkWaitList keys the packet.
            bitStream.DecodeHeader();
            lock(waitAddList) waitAddList.Add(bitStream);
        }

        /// <summary>
        /// 是否已经获取对应信息
        /// </summary>
        public void popMsg(int msgId) {
            // Removal is deferred because Update calls this while enumerating packetsQueue, and
            // changing a Hashtable during enumeration makes the next MoveNext throw.
            removeList.Add(msgId);
        }

        /// <summary>
        /// 数据发送
        /// </summary>
        public void Send(NetBitStream stream) {
            // The dialog is shown even when the stream is not written; it is hidden when Update
            // handles a reply or a connection event.
            DialogManager.ShowLoadingDialog();
            sendStream = stream;
            // When the server is not connected the stream is not sent and stays in sendStream
            // until the next send overwrites it.
            if(bConnected) {
                client.Send(sendStream);
                sendStream = null;
            }
        }
        /// <summary>
        /// 数据发送
        /// </summary>
        public void SendNoLoading(NetBitStream stream) {
            // Same as Send, without showing any dialog.
            sendStream = stream;
            if(bConnected) {
                client.Send(sendStream);
                sendStream = null;
            }
        }

        /// <summary>
        /// 数据发送
        /// </summary>
        public void SendWithHidLoading(NetBitStream stream) {
            // Same as Send, but the dialog comes from ShowHidLoadingDialog.
            DialogManager.ShowHidLoadingDialog();
            sendStream = stream;
            if(bConnected) {
                client.Send(sendStream);
                sendStream = null;
            }
        }

        /// <summary>
        /// 数据发送
        /// </summary>
        public void SendToGate(NetBitStream stream) {
            // Gate counterpart of Send: shows the loading dialog and writes only while
            // bGateConnected is true.
            DialogManager.ShowLoadingDialog();
            sendGateStream = stream;
            if(bGateConnected) {
                clientGate.Send(sendGateStream);
                sendGateStream = null;
            }
        }
        /// <summary>
        /// 数据发送
        /// </summary>
        public void SendToGateNoLoading(NetBitStream stream) {
            // Gate send without the dialog; skipped while the gate is not connected.
            sendGateStream = stream;
            if(bGateConnected) {
                clientGate.Send(sendGateStream);
                sendGateStream = null;
            }
        }
        /// <summary>
        /// 关闭与gate的连接
        /// </summary>
        public void SendCloseGateConnect(int iServerID) {
            // Passes 0 as the close byte.
            SendCloseGateConnectWithClose(iServerID, 0);
        }
        /// <summary>
        /// 关闭与gate的连接
        /// </summary>
        public void SendCloseGateConnectWithClose(int iServerID, byte iClose) {
            // A negative id means the server of the first saved login, looked up by its key; with
            // no saved login it stays negative and the next step raises it.
            if(iServerID < 0 && GameUtils.listLogin != null && GameUtils.listLogin.Count > 0) {
                iServerID = GameUtils.GetLoginServerByName(GameUtils.listLogin[0].Key);
            }
            // Ids below 1 become 1, e.g. -1 with an empty login list is sent as 1.
            if(iServerID < 1) {
                iServerID = 1;
            }
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.LOGIN_CLOSEGATECLIENT);
            stream.WriteInt(iServerID);
            stream.WriteByte(iClose);
            sendGateStream = stream;
            if(bGateConnected) {
                clientGate.Send(sendGateStream, true);
                sendGateStream = null;
            }
        }

        /// <summary>
        /// 关闭与server的连接
        /// </summary>
        public void SendCloseServerConnect() {
            // -1 is neither 0 nor positive, so the server lost event that follows starts no
            // reconnect and none of the reconnect reply branches fire.
            iReConnect = -1;
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.CLUB_CLOSESERVERCLIENT);
            sendStream = stream;
            if(bConnected) {
                client.Send(sendStream, true);
                sendStream = null;
            }
        }

        /// <summary>
        /// Stopping by name first keeps a single heartbeat loop, even though both connected events
        /// call this.
        /// </summary>
        public void BeginHeartTimer(bool blnEnd = false) {
            StopCoroutine("SendHeartPackage");
            StartCoroutine("SendHeartPackage");
        }

        /// <summary>
        /// Waits ten seconds, then sends a HEART_PACKAGE on each connected link every ten seconds.
        /// The loop ends once both links are down and restarts only through BeginHeartTimer, which
        /// the connected events call.
        /// </summary>
        private IEnumerator SendHeartPackage() {
            WaitForSeconds delay = new WaitForSeconds(10f);
            yield return delay;
            while(bConnected || bGateConnected) {
                if(bConnected) {
                    NetBitStream bitStream = new NetBitStream();
                    bitStream.BeginWrite((UInt16)MessageHeader.HEART_PACKAGE);
                    client.Send(bitStream);
                    bitStream = null;
                }
                if(bGateConnected) {
                    NetBitStream bitStreamGate = new NetBitStream();
                    bitStreamGate.BeginWrite((UInt16)MessageHeader.HEART_PACKAGE);
                    clientGate.Send(bitStreamGate);
                    bitStreamGate = null;
                }
                yield return delay;
            }
        }

        /// <summary>
        /// Reply is handled in Update, which stores AppDelegate.clubClassMy and the server time
        /// offset.
        /// </summary>
        public void GetClubInfo() {
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.CLUB_GETCLUBINFO);
            stream.WriteUInt(AppDelegate.iClubID);
            Send(stream);
            GameUtils.doDebug("发送了" + (UInt16)MessageHeader.CLUB_GETCLUBINFO, 0);
        }

        /// <summary>
        /// 村免费奖励ui
        /// </summary>
        public void GetMainActive() {
            // Reply fills the reward flags and timer on AppDelegate.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.MAIN_ACTIVITYSTATE);
            NetManager.Send(stream);
        }

        public void SendGetSing30() {
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.MAIN_SIGNIN);
            // The request carries the fixed short 1 after the header.
            stream.WriteShort(1);
            NetManager.Send(stream);
        }

        /// <summary>
        /// 获取联盟信息
        /// </summary>
        public void GetUnionMyInfo() {
            // Sends the current club id; a successful reply replaces AppDelegate.unionClassMy.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.UNION_GETMYINFO);
            stream.WriteUInt(AppDelegate.iClubID);
            NetManager.Send(stream);
        }

        /// <summary>
        /// 获取主城信息
        /// </summary>
        public void GetMainCity(uint iClubID = 0, bool bLua = false) {
            // Stored for the reply: when true, the MAIN_GETCITY reply goes to the listeners
            // without being parsed.
            blnLua = bLua;
            // The player's own club id is sent as 0 and other ids as given, e.g. with iClubID 5
            // and AppDelegate.iClubID 5 the request carries 0.
            if(iClubID == AppDelegate.iClubID) {
                iClubID = 0;
            }
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.MAIN_GETCITY);
            stream.WriteUInt(iClubID);
            NetManager.Send(stream);
            GameUtils.doDebug("发送了" + (UInt16)MessageHeader.MAIN_GETCITY, 0);
        }

        /// <summary>
        /// 获取培养仓物品列表
        /// </summary>
        public void GetItemList(byte iCategory = 0) {
            // Category 1 is requested as 0, and the stored value decides which dictionaries the
            // BAG_ITEMLIST reply replaces.
            if(iCategory == 1) {
                iCategory = 0;
            }
            iGetItemCategory = iCategory;
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.BAG_ITEMLIST);
            stream.WriteUInt(iMyClubID);
            stream.WriteByte(iGetItemCategory);
            NetManager.Send(stream);
        }

        /// <summary>
        /// 获取单位列表所有rs
        /// </summary>
        public void GetAllUnitUpList() {
            // Reply groups the upgrade entries by model id into AppDelegate.dicAllUnitUpList.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.UNIT_ALLUPITEM);
            NetManager.Send(stream);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        public void GetRecoverInfo() {
            // Also the second reload step after a reconnect; its reply then requests the equipment
            // list.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.UNIT_RECOVERLIST);
            Send(stream);
        }

        /// <summary>
        /// 全体恢复
        /// </summary>
        public void SendRecover() {
            // Sends AppDelegate.iSoldierID; a successful reply deducts the returned amount through
            // SetCoinAndYuanBao.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.UNIT_RECOVERSOLDIER);
            stream.WriteInt(AppDelegate.iSoldierID);
            Send(stream);
        }

        /// <summary>
        /// 获取士兵列表
        /// </summary>
        public void GetUnitList() {
            // Also the first reload step after a reconnect; its reply then calls GetRecoverInfo.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.UNIT_BASELIST);
            stream.WriteUInt(iMyClubID);
            Send(stream);
        }

        /// <summary>
        /// 获取透支列表
        /// </summary>
        public void GetActiveBag() {
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.ACTIVEBAG_GET);
            Send(stream);
            GameUtils.doDebug("发送了" + (UInt16)MessageHeader.ACTIVEBAG_GET, 0);
        }

        /// <summary>
        /// 获取任务列表
        /// </summary>
        public void GetMyTaskList() {
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.TASK_GETTASKLIST);
            Send(stream);
        }

        /// <summary>
        /// 获取区域列表
        /// </summary>
        public void GetMapAirList() {
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.MAP_GETMAPAIRLIST);
            Send(stream);
        }

        /// <summary>
        /// 获取州地图列表
        /// </summary>
        public void GetUnionMapListByAirID(int iAirID) {
            // Stored for the reply, which uses it to choose which dictionary to fill.
            iGetUnionMapListAirID = iAirID;
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.MAP_GETUNIONMAPLIST);
            stream.WriteInt(iAirID);
            NetManager.Send(stream);
        }

        /// <summary>
        /// 获取联盟州官职列表
        /// </summary>
        public void GetUnionAirOfficialList() {
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.UNION_GETUNIONAIROFFICIAL);
            NetManager.Send(stream);
        }

        /// <summary>
        /// 获取联盟州商店购买列表
        /// </summary>
        public void GetUnionAirShopBuyList() {
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.UNION_GETUNIONAIRGETSTORE);
            NetManager.Send(stream);
        }
        /// <summary>
        /// 设置引导步数
        /// </summary>
        public void ChangeGuideStep(Int16 iSetStep) {
            // Uses 0 as the type.
            ChangeGuideStep(iSetStep, 0);
        }
        /// <summary>
        /// 设置引导步数
        /// </summary>
        public void ChangeGuideStep(Int16 iSetStep, Int16 iType) {
            // A successful reply stores the returned step in iGuideStep.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.CLUB_SETGUIDESTEP);
            stream.WriteShort(iSetStep);
            stream.WriteShort(iType);
            Send(stream);
            GameUtils.doDebug("iSetStep   " + iSetStep + "    iType " + iType, 0);
            GameUtils.doDebug("BeginWrite   " + MessageHeader.CLUB_SETGUIDESTEP, 0);
        }

        /// <summary>
        /// 重新连接的
        /// </summary>
        private void SendReConnect() {
            // Starts the reconnect chain: the failure counter is reset and stage 1 makes each
            // later reply continue it. On Android the stored account id, login time and token go
            // straight to the server in a create request; elsewhere the gate must log in again
            // first, using a saved login from GameUtils.listLogin.
            iReConnectTime = 0;
            iReConnect = 1;
            if(AppConst.iAppPlatform == (int)PlatFormType.Android) {
                SendCreateClub();
            } else {
                if(bGateConnected) {
                    // Only the first saved login is used, so the list must hold at least one entry
                    // here.
                    KeyValuePair<string, string> objUser = GameUtils.listLogin[0];
                    SendLogin(objUser.Key, objUser.Value);
                } else {
                    SendGateConnect();
                }
            }
        }

        /// <summary>
        /// 登录
        /// </summary>
        public void SendLogin(string strName, string strPassWd) {
            // Moves a running reconnect to stage 2; a normal login leaves iReConnect unchanged.
            if(iReConnect > 0) {
                iReConnect = 2;
            }
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.LOGIN_DOLOGIN);
            stream.WriteString(strName);
            stream.WriteString(strPassWd);
            SendToGate(stream);
        }

        /// <summary>
        /// 建立角色
        /// </summary>
        public void SendCreateClub() {
            // Without a server link this only connects; when the server connects during a
            // reconnect, Update calls this method again. Outside a reconnect the connected event
            // is only broadcast, so the create request is not resent by this class.
            if(bConnected) {
                if(iReConnect > 0) {
                    iReConnect = 3;
                }
                // Android sends the extended create request with device id, an empty string,
                // server id and channel id; its reply carries an extra byte that Update reads.
                if(AppConst.iAppPlatform == (int)PlatFormType.Android) {
                    NetBitStream stream = new NetBitStream();
                    stream.BeginWrite((UInt16)MessageHeader.CLUB_ANYSDKCREATE);
                    stream.WriteInt(AppDelegate.iAccountID);
                    stream.WriteInt(AppDelegate.iLoginTime);
                    stream.WriteString(AppDelegate.strToken);
                    string iMachineID = SystemInfo.deviceUniqueIdentifier;
                    stream.WriteString(iMachineID);
                    stream.WriteString(string.Empty);
                    stream.WriteInt(AppDelegate.iServerID);
                    stream.WriteInt(AppDelegate.GetChannelID());//渠道ID  
                    Send(stream);
                    GameUtils.doDebug((UInt16)MessageHeader.CLUB_ANYSDKCREATE + "Send---iAccountID=" + AppDelegate.iAccountID + "--iLoginTime=" + AppDelegate.iLoginTime, 0);
                } else {
                    NetBitStream stream = new NetBitStream();
                    stream.BeginWrite((UInt16)MessageHeader.CLUB_CREATE);
                    stream.WriteInt(AppDelegate.iAccountID);
                    stream.WriteInt(AppDelegate.iLoginTime);
                    stream.WriteString(AppDelegate.strToken);
                    Send(stream);
                }
            } else {
                SendConnect();
            }
        }

        /// <summary>
        /// 获取手机验证码
        /// </summary>
        public void SendGetPhoneIdentify(string strPhone) {
            // Sent through the gate, so it needs a connected gate.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.LOGIN_GETIDENTIFY);
            stream.WriteString(strPhone);
            SendToGate(stream);
        }

        /// <summary>
        /// 参谋征兵
        /// </summary>
        public void RecruitReward() {
            // Reply rebuilds the recruit dictionaries and AppDelegate.iRecruit.
            NetBitStream stream = new NetBitStream();
            stream.BeginWrite((UInt16)MessageHeader.MCITY_GETRECRUITUNIT);
            NetManager.Send(stream);
            GameUtils.doDebug("MCITY_GETRECRUITUNIT send15027", 0);
        }

        /// <summary>
        /// 游戏进入时每帧更新
        /// </summary>
        public virtual void Update() {
            // Order matters: ids handled in the previous frame are removed before waiting packets
            // are queued, so a second packet with the same id can take the freed slot in this same
            // call.
            checkRemoveList();
            checkWaitList();
            int msId = 0;
            // Handlers call popMsg instead of removing, because the queue cannot change while this
            // enumerator is live; every branch pops its id, so each packet is dispatched once.
            IDictionaryEnumerator pm = packetsQueue.GetEnumerator();
            while(pm.MoveNext()) {
                msId = int.Parse(pm.Key.ToString());
                GameUtils.doDebug("接受消息。。。。" + msId, 0);
                // Connected event of either link: both share the asset preload, dialog hiding and
                // broadcast, while the gate and server parts below set their own state.
                if(msId == 1 + iGateClientID || msId == 1 + iServerClientID) {
                    popMsg(msId);
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    GameUtils.doDebug("连接成功" + iGateClientID, 0);
                    iReConnectTime = 0;
                    // Runs on every connected event, each reconnect included.
                    ResManager.PreLoadAllAsset();
                    if(msId == 1 + iGateClientID) {
                        blnGateConnectLost = false;
                        // Cleared once the new gate is up, so that the lost event of a gate closed on
                        // purpose still counts as intended and a later drop counts as unexpected.
                        bGateEnd = false;
                        bGateConnected = true;
                        BeginHeartTimer();
                        // During a reconnect that began with a server loss, the chain resumes: the
                        // gate is now up, so SendReConnect sends the login. Any other gate
                        // connection returns iReConnect to 0, including the -1 set by
                        // SendCloseServerConnect.
                        if(iReConnect > 0 && blnServerConnectLost) {
                            SendReConnect();
                        } else {
                            iReConnect = 0;
                        }
                    } else {
                        blnServerConnectLost = false;
                        bConnected = true;
                        BeginHeartTimer();
                        // A reconnect at any stage continues with the create request; otherwise
                        // iReConnect is reset.
                        if(iReConnect > 0) {
                            SendCreateClub();
                        } else {
                            iReConnect = 0;
                        }
                    }
                    DialogManager.HideLoadingDialog();
                    // Listeners receive the connected event under its own id, e.g. 1001 for the
                    // gate.
                    broadcastMessage(netBitStream);
                } else if(msId == 3 + iServerClientID) {
                    //连接服务器失败
                    string key = pm.Key.ToString();
                    GameUtils.doDebug("server连接失败", 0);
                    popMsg(int.Parse(key));
                    DialogManager.HideLoadingDialog();
                    // Gives up only during a reconnect after more than ten failures: with the
                    // count reset to 0, the twelfth consecutive failure opens the dialog. Outside
                    // a reconnect every failure starts a new attempt.
                    if(iReConnect > 0 && iReConnectTime > 10) {
                        iReConnect = 0;
                        DialogManager.CreateSingleButtonDialog("服务器连接失败，请重新登录。", "系统提示", GotoLogin, "确定", GotoLogin);
                    } else {
                        iReConnectTime++;
                        SendConnect();
                    }
                } else if(msId == 3 + iGateClientID) {
                    string key = pm.Key.ToString();
                    GameUtils.doDebug("gate连接失败", 0);
                    popMsg(int.Parse(key));
                    DialogManager.HideLoadingDialog();
                    // Same limit as the server failure branch, counted on the same iReConnectTime.
                    if(iReConnect > 0 && iReConnectTime > 10) {
                        iReConnect = 0;
                        DialogManager.CreateSingleButtonDialog("连接失败，请重新登录。", "系统提示", GotoLogin, "确定", GotoLogin);
                    } else {
                        iReConnectTime++;
                        SendGateConnect();
                    }
                } else if(msId == 2 + iServerClientID) {
                    string key = pm.Key.ToString();
                    // The loss is recorded before the checks, so that the gate connected handler
                    // knows to resume the chain.
                    bConnected = false;
                    blnServerConnectLost = true;
                    GameUtils.doDebug("server连接丢失", 0);
                    popMsg(int.Parse(key));
                    DialogManager.HideLoadingDialog();
                    //不是登陆界面，并且不是重新连接阶段
                    if(!bEnd && iReConnect == 0) {
                        // EndGateConnect sets bGateEnd, so the gate's lost event shows no dialog;
                        // SendReConnect then redoes the whole login.
                        EndGateConnect();
                        SendReConnect();
                    }
                } else if(msId == 2 + iGateClientID) {
                    string key = pm.Key.ToString();
                    popMsg(int.Parse(key));
                    bGateConnected = false;
                    blnGateConnectLost = true;
                    GameUtils.doDebug("gate连接丢失", 0);
                    DialogManager.HideLoadingDialog();
                    //不是登陆界面，
                    if(!bGateEnd) {
                        // An unexpected gate loss also closes the server link and sends the player
                        // back to login through GotoLogin.
                        EndServerConnect();
                        DialogManager.CreateSingleButtonDialog("连接丢失，请重新登录。", "系统提示", GotoLogin, "确定", GotoLogin);
                    }
                } else if(msId == (UInt16)MessageHeader.HEART_PACKAGE) {
                    string key = pm.Key.ToString();
                    popMsg(int.Parse(key));
                } else if(msId == (UInt16)MessageHeader.SYSTEM_ERROR) {
                    string key = pm.Key.ToString();
                    popMsg(int.Parse(key));
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    // The error code is shown in the dialog, e.g. code 4 gives the text with
                    // [65-4].
                    Byte iRet = netBitStream.ReadByte();
                    DialogManager.CreateSingleButtonDialog("系统错误[65-" + iRet + "]，请重试！", null, null, "确定", null);
                } else if(msId == (UInt16)MessageHeader.LOGIN_DOLOGIN) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    // Code 0 reads the account id, token and login time, in that order; code 8 has
                    // its own message; any other code picks the text at that index in strInfo.
                    byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        AppDelegate.iAccountID = netBitStream.ReadInt();
                        AppDelegate.strToken = netBitStream.ReadString();
                        AppDelegate.iLoginTime = netBitStream.ReadInt();
                        // During a reconnect the new credentials go straight into the create
                        // request instead of to the listeners.
                        if(iReConnect > 0) {
                            SendCreateClub();
                        } else {
                            broadcastMessage(netBitStream);
                        }
                    } else if(iRet == 8) {
                        DialogManager.CreateSingleButtonDialog("账号已登录。", null, null, "确定", null);
                    } else {
                        string[] strInfo = {
                            "成功",
                            "用户名不存在。",
                            "用户名不能为空。",
                            "密码不能为空。",
                            "用户名不符合规则。",
                            "密码不符合规则。",
                            "密码不正确。",
                            "游客登录用户不能使用此方式。",
                            "账号已登录。"
                            };
                        DialogManager.CreateSingleButtonDialog(strInfo[iRet], null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.CLUB_CREATE || msId == (UInt16)MessageHeader.CLUB_ANYSDKCREATE) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
 
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    byte iRet = netBitStream.ReadByte();
                    GameUtils.doDebug("萌略三国:" + msId + "---iRet=" + iRet, 0);
                    if(iRet == 0) {
                        // Club id and guide step are read first, in this order.
                        AppDelegate.iClubID = netBitStream.ReadUInt();
                        short iStep = netBitStream.ReadShort();
                        GameUtils.doDebug("萌略三国:" + msId + "---iStep=" + iStep, 0); 
                        // Sends the gate close request once the club exists; -1 selects the first
                        // saved login's server.
                        SendCloseGateConnect(-1);
                        // During a reconnect no scene is loaded, and the reload chain starts with
                        // the unit list.
                        if(iReConnect > 0) {
                            GetUnitList();
                        } else {
                            // Index 0 of arrGuideStepMapOPenTo is never compared. A match returns
                            // out of Update: the rest of this frame's queue waits a frame, the key
                            // checks below are skipped, and the trailing CLUB_ANYSDKCREATE byte is not
                            // read, so AppDelegate.iCreate keeps its old value.
                            for(int m = 1;m < AppDelegate.arrGuideStepMapOPenTo.Length;m++) {//判断进入州地图的引导步骤
                                if(iStep == AppDelegate.arrGuideStepMapOPenTo[m]) {//判断进入州地图的引导步骤
                                    AppDelegate.LoadScene("WorldMapScene", true, false);
                                    return;
                                }
                            }
                            // Steps not matched in the guide table still open the world map when
                            // they are 70, 80, 160, 191 or 200; any other step opens the main
                            // city.
                            if(iStep == 70 || iStep == 80 || iStep == 160 || iStep == 191 || iStep == 200) {
                                AppDelegate.LoadScene("WorldMapScene", true);
                            } else {
                                AppDelegate.LoadScene("MainCityScene", true);
                            }
                        }
                        GameUtils.doDebug("萌略三国: +iKey:" + msId, 0);
                        // This byte comes after the step only in the CLUB_ANYSDKCREATE reply, so it
                        // must be read after iStep.
                        if(msId == (UInt16)MessageHeader.CLUB_ANYSDKCREATE) {
                            byte iCreate = netBitStream.ReadByte();
                            GameUtils.doDebug("萌略三国:" + msId + "---iCreate=" + iCreate, 0);
                            AppDelegate.iCreate = iCreate;
                        }
                    } else if(iRet == 1 || iRet == 2) {
                        // Codes 1 and 2 share a message, code 3 has its own, and any other code
                        // shows its number.
                        DialogManager.CreateSingleButtonDialog("登录信息已丢失，请重新登录。", null, null, "确定", null);
                    } else if(iRet == 3) {
                        DialogManager.CreateSingleButtonDialog("角色已登录。", null, null, "确定", null);
                    } else {
                        DialogManager.CreateSingleButtonDialog("创建角色失败[" + iRet + "]", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.MAIN_ACTIVITYSTATE) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        // Three reward bytes are read first; the timer int follows only when
                        // iOnReward is 0 or 1, e.g. iOnReward 2 reads no int and stores -1.
                        AppDelegate.iReward7 = netBitStream.ReadByte();
                        AppDelegate.iFirstReward = netBitStream.ReadByte();
                        AppDelegate.iOnReward = netBitStream.ReadByte();
                        if(AppDelegate.iOnReward == 0 || AppDelegate.iOnReward == 1) {
                            AppDelegate.iOnRewardTimer = netBitStream.ReadInt();
                        } else {
                            AppDelegate.iOnRewardTimer = -1;
                        }
                        broadcastMessage(netBitStream);
                    } else {
                        DialogManager.CreateSingleButtonDialog("角色信息不存在！", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.UNION_GETMYINFO) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        UnionClass unionClass = new UnionClass();
                        // On success the union data replaces AppDelegate.unionClassMy; codes 1 to
                        // 4 each show a dialog, and any other code shows none.
                        unionClass.SetValue(netBitStream, MessageHeader.UNION_GETMYINFO);
                        AppDelegate.unionClassMy = unionClass;
                        broadcastMessage(netBitStream);
                    } else if(iRet == 1) {
                        DialogManager.CreateSingleButtonDialog("参数错误！", null, null, "确定", null);
                    } else if(iRet == 2) {
                        DialogManager.CreateSingleButtonDialog("未登录！", null, null, "确定", null);
                    } else if(iRet == 3) {
                        DialogManager.CreateSingleButtonDialog("信息丢失！", null, null, "确定", null);
                    } else if(iRet == 4) {
                        DialogManager.CreateSingleButtonDialog("没有盟员信息！", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.MAIN_GETCITY) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    // blnLua comes from the last GetMainCity call.
                    if(!blnLua) {
                        NetBitStream netBitStream = pm.Value as NetBitStream;
                        byte iRet = netBitStream.ReadByte();
                        if(iRet == 0) {
                            MainCityClubClass cityClass = new MainCityClubClass();
                            cityClass.SetValue(netBitStream);
                            AppDelegate.cityClassMy = cityClass;
                            //会出现mainCity还没收到，clubclass就收到了的情况
                            if (AppDelegate.clubClassMy != null)
                                AppDelegate.clubClassMy.MainCityLeve = AppDelegate.cityClassMy.IOffcierID;
                            broadcastMessage(netBitStream);
                        } else if(iRet == 1) {
                            DialogManager.CreateSingleButtonDialog("未登录。", null, null, "确定", null);
                        } else if(iRet == 2) {
                            DialogManager.CreateSingleButtonDialog("用户信息丢失。", null, null, "确定", null);
                        }
                    } else {
                        NetBitStream netBitStream = pm.Value as NetBitStream;
                        broadcastMessage(netBitStream);
                    }
                } else if(msId == (UInt16)MessageHeader.MCITY_GETRECRUITUNIT) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    GameUtils.doDebug("back" + netBitStream.MsgId + "--iRet=" + iRet, 0);
                    if(iRet == 0) {
                        // Both dictionaries are rebuilt from scratch. Each entry's map and unit
                        // must already be in AppDelegate.dicMainMapLinkList and
                        // dicMyBaseUnitLinkList, since the indexers throw on a missing key, and
                        // Add throws on a repeated model id.
                        Dictionary<int, Recruit> dicRecruit = new Dictionary<int, Recruit>();
                        Dictionary<int, UnitClass> dicRecruitUnit = new Dictionary<int, UnitClass>();
                        Int16 iCount1 = netBitStream.ReadShort();
                        for(int i = 0;i < iCount1;i++) {
                            Recruit reunit = new Recruit();
                            reunit.iLinkId = netBitStream.ReadInt();
                            reunit.iClubId = netBitStream.ReadInt();
                            reunit.iMapLinkId = netBitStream.ReadUInt();
                            reunit.iUnitLinkId = netBitStream.ReadUInt();
                            reunit.iTimer = netBitStream.ReadInt();
                            reunit.mapClass = AppDelegate.dicMainMapLinkList[reunit.iMapLinkId];
                            reunit.unitClass = AppDelegate.dicMyBaseUnitLinkList[reunit.iUnitLinkId];

                            dicRecruit.Add(reunit.mapClass.ModelID, reunit);
                            dicRecruitUnit.Add(reunit.unitClass.ModelID, reunit.unitClass);
                        }
                        AppDelegate.dicMyRecruit = dicRecruit;
                        AppDelegate.dicRecruinUnit = dicRecruitUnit;
                        // Remaining recruits = officer-level limit − current recruits + VIP bonus,
                        // e.g. 5 − 2 + 1 = 4; cityClassMy and clubClassMy must already be set.
                        AppDelegate.iRecruit = DataModelContro.GetOfficerModelDataByLevel(AppDelegate.cityClassMy.IOffcierID).RecruitNum -
                            AppDelegate.dicMyRecruit.Count + DataModelContro.GetVipModelClassByLevel(AppDelegate.clubClassMy.VipLevel).Recruit;
                        broadcastMessage(netBitStream);
                    } else if(iRet == 1) {
                        DialogManager.CreateSingleButtonDialog("未登录！", null, null, "确定", null);
                    } else if(iRet == 2) {
                        DialogManager.CreateSingleButtonDialog("玩家信息不存在！", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.CLUB_GETCLUBINFO) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        ClubClass clubClass = new ClubClass();
                        clubClass.SetValue(netBitStream);
                        AppDelegate.clubClassMy = clubClass;
                        GameUtils.doDebug("Clubid=" + clubClass.ClubID, 0);
                        // Offset between server time and local time, e.g. server 1000 and local
                        // 990 store 10.
                        AppDelegate.iServerTimeSpan = clubClass.ServerTime - GameUtils.GetNowTime();
                        broadcastMessage(netBitStream);
                    } else {
                        DialogManager.CreateSingleButtonDialog("角色信息不存在！", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.ACTIVEBAG_GET) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        // Replaced before parsing and keyed by model id; Add throws if one model
                        // id occurs twice.
                        AppDelegate.dicActiveBag = new Dictionary<int, ActiveBag>();
                        Int16 iCount = netBitStream.ReadShort();
                        for(int i = 0;i < iCount;i++) {
                            ActiveBag aBag = new ActiveBag();
                            aBag.iLinkID = netBitStream.ReadInt();
                            aBag.iModelID = netBitStream.ReadInt();
                            aBag.iClubID = netBitStream.ReadInt();
                            aBag.BuyNum = netBitStream.ReadByte();
                            aBag.ActiveTime = netBitStream.ReadInt();
                            aBag.BuyEndTime = netBitStream.ReadInt();
                            AppDelegate.dicActiveBag.Add(aBag.iModelID, aBag);
                        }
                        broadcastMessage(netBitStream);
                    } else if(iRet == 1) {
                        DialogManager.CreateSingleButtonDialog("未登录！", null, null, "确定", null);
                    } else if(iRet == 2) {
                        DialogManager.CreateSingleButtonDialog("信息不存在！", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.UNIT_BASELIST) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    // Three views of the same units: by model id, by link id, and one debris bag
                    // item per unit whose id is the model id.
                    Dictionary<int, UnitClass> dicUnitBaseList = new Dictionary<int, UnitClass>();
                    Dictionary<int, BagItemClass> dicDebrisList = new Dictionary<int, BagItemClass>();
                    Dictionary<uint, UnitClass> dicUnitLinkBaseList = new Dictionary<uint, UnitClass>();
                    // The count is a single byte, so at most 255 units.
                    byte iCount = netBitStream.ReadByte(); 
                    for(int i = 0;i < iCount;i++) {
                        UnitClass unitClass = new UnitClass();
                        unitClass.SetValueByData(netBitStream, MessageHeader.UNIT_BASELIST, 0);
                        dicUnitBaseList[unitClass.ModelID] = unitClass;
                        dicUnitLinkBaseList[unitClass.ID] = unitClass;
                        BagItemClass debrisClass = new BagItemClass();
                        debrisClass.ID = unitClass.ModelID;
                        debrisClass.ModelID = unitClass.ModelID;
                        debrisClass.Num = unitClass.ToolNum;
                        debrisClass.Name = unitClass.Name + "的碎片";
                        debrisClass.Icon = "face_" + unitClass.ModelClass.IconID;
                        debrisClass.BagType = BagType.UnityDebris;
                        dicDebrisList[debrisClass.ID] = debrisClass;
                    }
                    // For a newer player, each of the four rows of arrGetUnits whose first unit is
                    // owned and locked is copied into arrGetUnit; a later matching row overwrites
                    // an earlier one.
                    if(JudgeIsNewer() && iCount > 0) {
                        for(int i = 0;i < 4;i++) {
                            if(dicUnitBaseList.ContainsKey(AppDelegate.arrGetUnits[i, 0]) && dicUnitBaseList[AppDelegate.arrGetUnits[i, 0]].Locked) {
                                for(int j = 0;j < 4;j++) {
                                    AppDelegate.arrGetUnit[j] = AppDelegate.arrGetUnits[i, j];
                                }
                            }
                        }
                    }
                    AppDelegate.dicMyBaseUnitList = dicUnitBaseList;
                    AppDelegate.dicMyBaseUnitLinkList = dicUnitLinkBaseList;
                    // The cached list is dropped whenever the unit list is reloaded.
                    AppDelegate.listMyUpCard = null;
                    AppDelegate.dicMyDebrisList = dicDebrisList;
                    // SortDebris reads and replaces AppDelegate.dicMyDebrisList, so it must run
                    // after that field is set.
                    SortDebris();
                    AppDelegate.arrMyAvarageLvl = UnitFunctionClass.GetMyUnitAverageLvlByNum(AppDelegate.dicMyBaseUnitList, 5);
                    EjectSign();
                    // Reconnect step: the recovery list is requested next instead of broadcasting.
                    if(iReConnect > 0) {
                        GetRecoverInfo();
                    } else {
                        broadcastMessage(netBitStream);
                    }
                } else if(msId == (UInt16)MessageHeader.BAG_ITEMLIST) {
                    popMsg(msId);
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    // This reply has no result byte; it starts with an int.
                    int iUserID = netBitStream.ReadInt();
                    List<BagItemClass> listMutualEquip = new List<BagItemClass>();
                    List<BagItemClass> listMutualUpItem = new List<BagItemClass>();
                    List<BagItemClass> listMutualTool = new List<BagItemClass>();
                    // Each item goes into at most one list: equipment and upgrade items need their
                    // model class, any other item with a tool model class counts as a tool, and
                    // items matching none are dropped.
                    ushort iCount = netBitStream.ReadUShort();
                    for(int i = 0;i < iCount;i++) {
                        BagItemClass bagItemClass = new BagItemClass();
                        bagItemClass.SetValue(netBitStream);
                        if(bagItemClass.Category == (byte)ItemCategory.Equip && bagItemClass.EquipModelClass != null) {
                            listMutualEquip.Add(bagItemClass);
                        } else if(bagItemClass.Category == (byte)ItemCategory.UpItem && bagItemClass.UpItemModelClass != null) {
                            listMutualUpItem.Add(bagItemClass);
                        } else if(bagItemClass.ToolModelClass != null) {
                            listMutualTool.Add(bagItemClass);
                        }
                    }
                    // Only the dictionaries covered by the requested category are replaced; the
                    // others keep their earlier contents.
                    if(iGetItemCategory == (byte)ItemCategory.Equip || iGetItemCategory == (byte)ItemCategory.All) {
                        if(listMutualEquip != null && listMutualEquip.Count > 0) {
                            // Bubble sort by descending Quality, e.g. qualities 2, 5, 3 become 5,
                            // 3, 2; equal qualities keep their order.
                            for(int i = 0;i < listMutualEquip.Count - 1;i++) {
                                for(int j = 0;j < listMutualEquip.Count - 1 - i;j++) {
                                    if(listMutualEquip[j].Quality < listMutualEquip[j + 1].Quality) {
                                        BagItemClass temp = listMutualEquip[j];
                                        listMutualEquip[j] = listMutualEquip[j + 1];
                                        listMutualEquip[j + 1] = temp;
                                    }
                                }
                            }
                        }
                        // Keyed by item id; a repeated id keeps the later item.
                        Dictionary<int, BagItemClass> dic = new Dictionary<int, BagItemClass>();
                        for(int i = 0;i < listMutualEquip.Count;i++) {
                            dic[listMutualEquip[i].ID] = listMutualEquip[i];
                        }
                        AppDelegate.dicMyEquipList = dic;
                    }
                    if(iGetItemCategory == (byte)ItemCategory.UpItem || iGetItemCategory == (byte)ItemCategory.All) {
                        if(listMutualUpItem != null && listMutualUpItem.Count > 0) {
                            for(int i = 0;i < listMutualUpItem.Count - 1;i++) {
                                for(int j = 0;j < listMutualUpItem.Count - 1 - i;j++) {
                                    if(listMutualUpItem[j].Quality < listMutualUpItem[j + 1].Quality) {
                                        BagItemClass temp = listMutualUpItem[j];
                                        listMutualUpItem[j] = listMutualUpItem[j + 1];
                                        listMutualUpItem[j + 1] = temp;
                                    }
                                }
                            }
                        }
                        Dictionary<int, BagItemClass> dic = new Dictionary<int, BagItemClass>();
                        Dictionary<int, int> dics = new Dictionary<int, int>();
                        for(int i = 0;i < listMutualUpItem.Count;i++) {
                            dic[listMutualUpItem[i].ID] = listMutualUpItem[i];
                            // dicUpModelid maps model id to count; with several items of one
                            // model, the last one's Num wins.
                            dics[listMutualUpItem[i].ModelID] = (int)listMutualUpItem[i].Num;
                        }
                        AppDelegate.dicMyUpItemList = dic;
                        AppDelegate.dicUpModelid = dics;
                    }
                    bool blnAuto = false;
                    if(iGetItemCategory == (byte)ItemCategory.Tool || iGetItemCategory == (byte)ItemCategory.All) {
                        if(listMutualTool != null && listMutualTool.Count > 0) {
                            for(int i = 0;i < listMutualTool.Count - 1;i++) {
                                for(int j = 0;j < listMutualTool.Count - 1 - i;j++) {
                                    blnAuto = false;
                                    // A pair swaps when the left item has a larger Category, or
                                    // the same Category and a lower Quality: e.g. (category 2,
                                    // quality 1) before (category 1, quality 4) is swapped, which
                                    // yields ascending category and descending quality within each
                                    // category.
                                    if(listMutualTool[j].Category > listMutualTool[j + 1].Category) {
                                        blnAuto = true;
                                    } else if(listMutualTool[j].Category == listMutualTool[j + 1].Category) {
                                        if(listMutualTool[j].Quality < listMutualTool[j + 1].Quality) {
                                            blnAuto = true;
                                        }
                                    }
                                    if(blnAuto) {
                                        BagItemClass temp = listMutualTool[j];
                                        listMutualTool[j] = listMutualTool[j + 1];
                                        listMutualTool[j + 1] = temp;
                                    }
                                }
                            }
                        }
                        Dictionary<int, BagItemClass> dic = new Dictionary<int, BagItemClass>();
                        for(int i = 0;i < listMutualTool.Count;i++) {
                            dic[listMutualTool[i].ID] = listMutualTool[i];
                        }
                        AppDelegate.dicMyToolList = dic;
                    }
                    DialogManager.HideLoadingDialog();
                    // Last reconnect step: the chain ends, and ApplicationIn(true) is called on
                    // the current scene if there is one.
                    if(iReConnect > 0) {
                        iReConnect = 0;
                        if(AppDelegate.baseScene!=null)
                            AppDelegate.baseScene.ApplicationIn(true);
                    } else {
                        broadcastMessage(netBitStream);
                    }
                } else if(msId == (UInt16)MessageHeader.UNIT_RECOVERLIST) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        // Entries are grouped by model id, in the order they are read.
                        Dictionary<int, List<SoldierRecoverClass>> lisSoldiersRecover = new Dictionary<int, List<SoldierRecoverClass>>();
                        Int16 iCount = netBitStream.ReadShort(); //获取恢复列表 
                        for(int i = 0;i < iCount;i++) {
                            SoldierRecoverClass recoverClass = new SoldierRecoverClass();
                            recoverClass.SetValue(netBitStream);
                            if(lisSoldiersRecover.ContainsKey(recoverClass.ModelID)) {
                                lisSoldiersRecover[recoverClass.ModelID].Add(recoverClass);
                            } else {
                                List<SoldierRecoverClass> lis = new List<SoldierRecoverClass>();
                                lis.Add(recoverClass);
                                lisSoldiersRecover[recoverClass.ModelID] = lis;
                            }
                        }
                        AppDelegate.dicUnitRecoverList = lisSoldiersRecover;
                        // Reconnect step: the equipment list is requested next.
                        if(iReConnect > 0) {
                            GetItemList((byte)ItemCategory.Equip);
                        } else {
                            broadcastMessage(netBitStream);
                        }
                    } else {
                        DialogManager.CreateSingleButtonDialog("未登录！", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.UNIT_RECOVERSOLDIER) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        int iCount = netBitStream.ReadInt();

                        // The returned amount is passed negated as the second argument, e.g. 30
                        // becomes -30.
                        AppDelegate.SetCoinAndYuanBao(0, -iCount);
                        broadcastMessage(netBitStream);
                    } else if(iRet == 1) {
                        DialogManager.CreateSingleButtonDialog("数据传入错误", null, null, "确定", null);
                    } else if(iRet == 2) {
                        DialogManager.CreateSingleButtonDialog("未登录", null, null, "确定", null);
                    } else if(iRet == 3) {
                        DialogManager.CreateSingleButtonDialog("没有需要恢复的士兵", null, null, "确定", null);
                    } else if(iRet == 4) {
                        DialogManager.CreateSingleButtonDialog("用户不存在", null, null, "确定", null);
                    } else if(iRet == 5) {
                        DialogManager.CreateSingleButtonDialog("钻石不足", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.UNIT_ALLUPITEM) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        // Each entry reads id, RowId, str and IfEquip as strings, then its model
                        // id last, which serves as the group key.
                        int iCount = netBitStream.ReadShort();
                        Dictionary<int, List<Dictionary<string, string>>> dic = new Dictionary<int, List<Dictionary<string, string>>>();
                        for(int i = 0;i < iCount;i++) {
                            Dictionary<string, string> dicUpItem = new Dictionary<string, string>();
                            dicUpItem.Add("id", netBitStream.ReadInt().ToString());
                            dicUpItem.Add("RowId", netBitStream.ReadInt().ToString());
                            dicUpItem.Add("str", netBitStream.ReadString());
                            dicUpItem.Add("IfEquip", netBitStream.ReadByte().ToString());
                            int imodelID = netBitStream.ReadInt();
                            if(dic.ContainsKey(imodelID)) {//已经有该tag类型
                                dic[imodelID].Add(dicUpItem);
                            } else {
                                List<Dictionary<string, string>> li = new List<Dictionary<string, string>>();
                                li.Add(dicUpItem);
                                dic[imodelID] = li;
                            }
                        }
                        AppDelegate.dicAllUnitUpList = dic;
                        broadcastMessage(netBitStream);
                    } else if(iRet == 1) {
                        DialogManager.CreateSingleButtonDialog("传入参数错误。", null, null, "确定", null);
                    } else if(iRet == 2) {
                        DialogManager.CreateSingleButtonDialog("没有登录请先登录。", null, null, "确定", null);
                    } else {
                        DialogManager.CreateSingleButtonDialog("获取锦囊列表失败[" + iRet + "]。", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.TASK_GETTASKLIST) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        int iCount = netBitStream.ReadShort();
                        Dictionary<int, TaskClass> dic = new Dictionary<int, TaskClass>();
                        for(int i = 0;i < iCount;i++) {
                            TaskClass taskClass = new TaskClass();
                            taskClass.SetValue(netBitStream);
                            // Keyed by model id; a repeated id keeps the later task.
                            dic[taskClass.ModelID] = taskClass;
                        }
                        AppDelegate.dicMyMainTaskList = dic;
                        broadcastMessage(netBitStream);
                    } else if(iRet == 1) {
                        DialogManager.CreateSingleButtonDialog("没有登录请先登录。", null, null, "确定", null);
                    } else if(iRet == 2) {
                        DialogManager.CreateSingleButtonDialog("玩家信息不存在。", null, null, "确定", null);
                    } else {
                        DialogManager.CreateSingleButtonDialog("获取任务列表失败[" + iRet + "]。", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.MAP_GETMAPAIRLIST) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        // Keyed by air id, as MatchEndLayer and MainCityScene look the regions up.
                        AppDelegate.dicMapAirList = new Dictionary<int, MapAirClass>();
                        Int16 iCount = netBitStream.ReadShort();
                        for(int i = 0;i < iCount;i++) {
                            MapAirClass mapAirClass = new MapAirClass();
                            mapAirClass.SetValue(netBitStream);
                            AppDelegate.dicMapAirList[mapAirClass.ModelID] = mapAirClass;
                        }
                        broadcastMessage(netBitStream);
                    } else {
                        DialogManager.CreateSingleButtonDialog("获取区域列表失败[" + iRet + "]。", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.MAP_GETUNIONMAPLIST) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        // 0 rebuilds the full list grouped by air id and marks each air owned by
                        // the player's union; any other id fills only the display list. Both
                        // branches need clubClassMy, and the full list also needs unionClassMy and
                        // an entry in dicMapAirList for each air id.
                        if(iGetUnionMapListAirID == 0) {
                            Dictionary<int, Dictionary<int, UnionMapClass>> dicUnionMap = new Dictionary<int, Dictionary<int, UnionMapClass>>();
                            short iCount = netBitStream.ReadShort();
                            for(int i = 0;i < iCount;i++) {
                                UnionMapClass unionMapClass = new UnionMapClass();
                                unionMapClass.SetValue(netBitStream, MessageHeader.MAP_GETUNIONMAPLIST);
                                unionMapClass.IDifficulty = MapFunctionClass.GetUnionMapDifficultyByClass(unionMapClass, AppDelegate.clubClassMy.AbilityNow);
                                if(!dicUnionMap.ContainsKey(unionMapClass.AirID)) {
                                    dicUnionMap[unionMapClass.AirID] = new Dictionary<int, UnionMapClass>();
                                }
                                // This branch only ever sets IsUnion to true; it never clears it.
                                if(AppDelegate.unionClassMy.UnionId > 0 && unionMapClass.OwnerUnionID == AppDelegate.unionClassMy.UnionId && !AppDelegate.dicMapAirList[unionMapClass.AirID].IsUnion) {
                                    AppDelegate.dicMapAirList[unionMapClass.AirID].IsUnion = true;
                                }
                                dicUnionMap[unionMapClass.AirID][unionMapClass.ModelID] = unionMapClass;
                            }
                            AppDelegate.dicUnionMapList = dicUnionMap;
                        } else {
                            Dictionary<int, UnionMapClass> dicUnionMap = new Dictionary<int, UnionMapClass>();
                            short iCount = netBitStream.ReadShort();
                            for(int i = 0;i < iCount;i++) {
                                UnionMapClass unionMapClass = new UnionMapClass();
                                unionMapClass.SetValue(netBitStream, MessageHeader.MAP_GETUNIONMAPLIST);
                                unionMapClass.IDifficulty = MapFunctionClass.GetUnionMapDifficultyByClass(unionMapClass, AppDelegate.clubClassMy.AbilityNow);
                                dicUnionMap[unionMapClass.ModelID] = unionMapClass;
                            }
                            AppDelegate.dicUnionMapShowList = dicUnionMap;
                        }
                        broadcastMessage(netBitStream);
                    } else if(iRet == 1) {
                        DialogManager.CreateSingleButtonDialog("参数错误。", null, null, "确定", null);
                    } else if(iRet == 2) {
                        DialogManager.CreateSingleButtonDialog("没有登录请先登录。", null, null, "确定", null);
                    } else if(iRet == 3) {
                        DialogManager.CreateSingleButtonDialog("玩家信息不存在。", null, null, "确定", null);
                    } else {
                        DialogManager.CreateSingleButtonDialog("获取州地图列表失败[" + iRet + "]。", null, null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.UNION_GETUNIONAIROFFICIAL) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        // Nested by air id, then by official id.
                        Dictionary<int, Dictionary<int, UnionAirOfficialClass>> dicUnionAirOfficial = new Dictionary<int, Dictionary<int, UnionAirOfficialClass>>();
                        Int16 iCount = netBitStream.ReadShort();
                        for(int i = 0;i < iCount;i++) {
                            UnionAirOfficialClass unionAirOfficialClass = new UnionAirOfficialClass();
                            unionAirOfficialClass.SetValue(netBitStream);
                            if(!dicUnionAirOfficial.ContainsKey(unionAirOfficialClass.AirID)) {
                                dicUnionAirOfficial[unionAirOfficialClass.AirID] = new Dictionary<int, UnionAirOfficialClass>();
                            }
                            dicUnionAirOfficial[unionAirOfficialClass.AirID][unionAirOfficialClass.OfficialID] = unionAirOfficialClass;
                        }
                        AppDelegate.dicUnionAirOfficialList = dicUnionAirOfficial;
                    } else if(iRet == 1) {
                        DialogManager.CreateSingleButtonDialog("没有登录请先登录。", null, null, "确定", null);
                    } else if(iRet == 2) {
                        DialogManager.CreateSingleButtonDialog("您的登录信息已丢失，请重新登录。", null, null, "确定", null);
                    } else {
                        DialogManager.CreateSingleButtonDialog("获取盟战官职列表失败[" + iRet + "]。", null, null, "确定", null);
                    }
                    // Listeners get this reply even on failure, after the dialog is shown.
                    broadcastMessage(netBitStream);
                } else if(msId == (UInt16)MessageHeader.UNION_GETUNIONAIRGETSTORE) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        Dictionary<int, int> dicUnionAirShopBuy = new Dictionary<int, int>();
                        Int16 iCount = netBitStream.ReadShort();
                        for(int i = 0;i < iCount;i++) {
                            int iSoldierID = netBitStream.ReadInt();
                            int iBuyedNum = netBitStream.ReadInt();
                            dicUnionAirShopBuy.Add(iSoldierID, iBuyedNum);
                        }
                        AppDelegate.dicUnionAirShopBuyList = dicUnionAirShopBuy;
                    } else {
                        DialogManager.CreateSingleButtonDialog("获取联盟州商店购买列表失败[" + iRet + "]。", null, null, "确定", null);
                    }
                    // As with the official list, listeners get this reply whatever the result.
                    broadcastMessage(netBitStream);
                } else if(msId == (UInt16)MessageHeader.CLUB_SETGUIDESTEP) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        // The step from the reply is kept in iGuideStep.
                        iGuideStep = netBitStream.ReadShort();
                        broadcastMessage(netBitStream);
                    } else {
                        DialogManager.CreateSingleButtonDialog("系统错误", "角色信息不存在！", null, "确定", null);
                    }
                } else if(msId == (UInt16)MessageHeader.SCROE_SURPLUS) {
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    Byte iRet = netBitStream.ReadByte();
                    if(iRet == 0) {
                        int iScore = netBitStream.ReadInt();
                        // Keeps the lowest score seen, e.g. 50, then 30, then 40 store 50, 30, 30;
                        // a non-zero result is neither shown nor broadcast.
                        if(MidScore == -1)
                        {
                            MidScore = iScore;
                        }
                        else if (MidScore > iScore)
                        {
                            MidScore = iScore;
                        }
                        AppDelegate.changeScore = MidScore;
                        broadcastMessage(netBitStream);
                    }
                } else {
                    // Any other id is popped and forwarded unparsed to every listener.
                    popMsg(msId);
                    DialogManager.HideLoadingDialog();
                    NetBitStream netBitStream = pm.Value as NetBitStream;
                    broadcastMessage(netBitStream);
                }
            }

            // On Android, Escape or Home exits the app through AppDelegate.DoExit.
            if(Input.GetKeyDown(KeyCode.Escape) && AppConst.iAppPlatform==(int)PlatFormType.Android) {
                GameUtils.doDebug("KeyCode.Escape", 0);
                AppDelegate.DoExit();
            }
            if(Input.GetKeyDown(KeyCode.Home)&&AppConst.iAppPlatform==(int)PlatFormType.Android) {
                GameUtils.doDebug("KeyCode.Home", 0);
                AppDelegate.DoExit();
            }
        }

        /// <summary>
        /// Dialog callback for the lost and failed connection branches.
        /// </summary>
        private void GotoLogin() {
            AppDelegate.LoadScene("LoginScene");
        }
        public void SetActivity() {
            // Per-club key formed from the club id followed by Activity, e.g. 1234Activity; it is
            // written as 0 when missing or different, and clubClassMy must be set.
            if(!PlayerPrefs.HasKey(AppDelegate.clubClassMy.ClubID.ToString() + "Activity") || PlayerPrefs.GetString(AppDelegate.clubClassMy.ClubID.ToString() + "Activity") != "0") {
                PlayerPrefs.SetString(AppDelegate.clubClassMy.ClubID.ToString() + "Activity", 0.ToString());
            }
        }
        private void EjectSign() {
            // Called after every unit list reply, so the flag is reset each time.
            AppDelegate.isQianDao = false;
        }

        /// <summary>
        /// Converts Unix seconds to a local date: appending seven zeros multiplies by ten million,
        /// the tick count per second, e.g. 86400 becomes 864000000000 ticks, one day after the
        /// epoch. The short date text is split at '/' and part iType is returned as an int, so the
        /// part order depends on the current culture's date format.
        /// </summary>
        private int getTime(int _time, int iType) {
            string time = _time.ToString();

            System.DateTime dtStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(time + "0000000");
            System.TimeSpan toNow = new System.TimeSpan(lTime);
            System.DateTime targetDt = dtStart.Add(toNow);
            string strTime1 = targetDt.ToShortDateString().ToString();
            string strTime2 = targetDt.ToLongTimeString().ToString();
            string[] str1 = strTime1.Split('/');
            string[] str2 = strTime2.Split(':');
            return int.Parse(str1[iType]);
        }
        /// <summary>
        /// 按照兵种排序。
        /// </summary>
        /// <returns></returns>
        private Dictionary<int, BagItemClass> SortDebris() {

            // Keys are copied first so that their order can be changed before the dictionary is
            // rebuilt.
            List<int> lis = new List<int>();
            foreach(int key in AppDelegate.dicMyDebrisList.Keys) {
                lis.Add(key);
            }
            for(int i = 0;i < lis.Count - 1;i++) {
                for(int j = 0;j < lis.Count - 1 - i;j++) {
                    UnitModelClass unitModel = DataModelController.GetInstance().GetUnitModelClassByModelID(lis[j]);
                    UnitModelClass nextUnitModel = DataModelController.GetInstance().GetUnitModelClassByModelID(lis[j + 1]);
                    // && binds tighter than ||, so a pair swaps when the next unit's SubType is 1,
                    // or when it is 3 and the current one is 0; e.g. SubTypes 0, 3 swap, while 3,
                    // 0 do not. Each model id must resolve to a model.
                    if(nextUnitModel.SubType == 1 || nextUnitModel.SubType == 3 && unitModel.SubType == 0) {
                        int temp = lis[j];
                        lis[j] = lis[j + 1];
                        lis[j + 1] = temp;
                    }
                }
            }
            // The sorted keys are added in order to a new dictionary that replaces the old one.
            Dictionary<int, BagItemClass> dic = new Dictionary<int, BagItemClass>();
            for(int i = 0;i < lis.Count;i++) {
                dic.Add(lis[i], AppDelegate.dicMyDebrisList[lis[i]]);
            }
            AppDelegate.dicMyDebrisList.Clear();
            AppDelegate.dicMyDebrisList = dic;
            return AppDelegate.dicMyDebrisList;
        }


        public void Unload() {
            // Both flags are set before closing, so neither link's lost event starts a reconnect
            // or shows the lost dialog; bGateEnd is set here even when the gate is already down.
            bEnd = true;
            bGateEnd = true;
            EndGateConnect();
            EndServerConnect();
        }
        private void OnDestroy() {
            // Same shutdown as Unload, run when the component is destroyed.
            bEnd = true;
            bGateEnd = true;
            EndGateConnect();
            EndServerConnect();
            Debug.Log("~NetworkManager was destroy");
        }

        private int iJccGetUnionMapTest;
    }
}
