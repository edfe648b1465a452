using System.Collections.Generic;
using LuaFramework;
using UnityEngine;

// The wooden-ox carts panel (木牛流马, AppDelegate.LoadDayPanel 6, named "WoodenScene"). Its three
// carts (1 MuNiu, 2 TongNiu, 3 the other) walk along the road: setting IsBegin{n} starts a walk, the
// Speed state behaviour then picks the cart's pace and reports it here, and the cart moves at that
// pace; past the road's end it starts again from the left. Its cards (arrCard) are filled from the
// 16003 reply: result byte, then a ushort count of item records (BagItemClass.SetValue order).
public class WoodenScene : Base {
    public Animator[] arrCart;
    public Wooden_Item[] arrCard;
    public float fMoveSpeed = 100f;
    public float fRoadLength = 1280f;

    private float[] arrSpeed = { 1f, 1f, 1f };

    void Start() {
        for (int i = 0; i < arrCart.Length; i++)
            arrCart[i].SetBool("IsBegin" + (i + 1), true);
        msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        NetBitStream stream = new NetBitStream();
        stream.BeginWrite((ushort)MessageIdentifiers.MessageHeader.Wooden_card);
        stream.WriteUInt(iMyClubID);
        NetManager.Send(stream);
    }

    void OnDestroy() {
        NetManager.DelMessageDelegate(msgDelegate);
    }

    NetworkManager.ReceiveMessageDelegate msgDelegate;

    public void MsgDelegate(NetBitStream bitStream) {
        if (bitStream.MsgId == (ushort)MessageIdentifiers.MessageHeader.Wooden_card && bitStream.ReadByte() == 0) {
            ushort iCount = bitStream.ReadUShort();
            for (int i = 0; i < iCount; i++) {
                BagItemClass item = new BagItemClass();
                item.SetValue(bitStream);
                arrCard[i].Init(Card(item));
            }
        }
    }

    // Name, intro and icon from the item's table (units for debris, category 4), green when the bag holds it.
    Dictionary<string, object> Card(BagItemClass item) {
        Dictionary<string, object> dicCard = new Dictionary<string, object>();
        Dictionary<int, BagItemClass> dicBag = AppDelegate.dicMyToolList;
        dicCard["sprite"] = ResManager.LoadItemIcon(item);
        if (item.Category == 1) {
            dicBag = AppDelegate.dicMyEquipList;
            dicCard["attribute"] = "装备";
            dicCard["introduce"] = item.EquipModelClass.Intro;
        } else if (item.Category == 2) {
            dicBag = AppDelegate.dicMyUpItemList;
            dicCard["attribute"] = "锦囊";
            dicCard["introduce"] = item.UpItemModelClass.Intro;
        } else if (item.Category == 4) {
            UnitModelClass unitModel = DataModelContro.GetUnitModelClassByModelID(item.ModelID);
            dicBag = AppDelegate.dicMyDebrisList;
            item.Name = unitModel.Name;
            dicCard["attribute"] = "碎片";
            dicCard["introduce"] = "碎片用来给武将解锁和升星";
            dicCard["sprite"] = UIManager.GetSprite(ImgPathName.UnitFace, "face_" + unitModel.IconID);
        } else {
            dicCard["attribute"] = "道具";
            dicCard["introduce"] = item.ToolModelClass.Intro;
        }
        bool blnHave = false;
        foreach (BagItemClass bagItem in dicBag.Values)
            blnHave |= bagItem.ModelID == item.ModelID && bagItem.Num > 0;
        dicCard["name"] = item.Name;
        dicCard["number"] = (int)item.Num;
        dicCard["ishave"] = blnHave;
        dicCard["type"] = (int)item.Category;
        dicCard["quality"] = (int)item.Quality;
        dicCard["id"] = item.ModelID;
        return dicCard;
    }

    void Update() {
        for (int i = 0; i < arrCart.Length; i++) {
            Transform tfCart = arrCart[i].transform.parent;
            Vector3 v3Pos = tfCart.localPosition + Vector3.right * fMoveSpeed * arrSpeed[i] * Time.deltaTime;
            if (v3Pos.x > fRoadLength) {
                v3Pos.x = 0;
                arrCart[i].SetBool("IsBegin" + (i + 1), true);
            }
            tfCart.localPosition = v3Pos;
        }
    }

    public void ChangeSpeed(Animator animator, int iIndex) {
        arrSpeed[iIndex - 1] = animator.speed;
    }
}
