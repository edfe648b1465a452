// Platforms as AppConst.iAppPlatform holds them (0 editor/PC).
public enum PlatFormType { IOS = 1, Android = 2 }

// Slots of a recharge row as DataModelController stores it.
public enum PayDataType { productid, name, prize, icon, yuanbao, intro, award, give, givescale, coinname, coinrate }

// Item categories on the wire (BagItemClass.Category); GetItemList(0) asks for all.
public enum ItemCategory { All = 0, Equip = 1, UpItem = 2, Tool = 3 }

// The two item categories that have their own tables (equipment, upgrade charms).
public enum EQUIP_TYPE { EQUIP = 1, UP_EQUIP = 2 }

// BagItemClass.BagType: 1 equipment bag, 2 charm bag, 3 tool bag.
public enum BagModelType { Equip_Bag = 1, UpEquip_Bag = 2, Ex_Item = 3 }

// BagType values that are not a BagModelType (assigned to the byte BagItemClass.BagType).
public static class BagType
{
    public const byte UnityDebris = 4;
}

// Icon categories of ResourceManager.LoadItemIconByCategory (1 equipment, 2 up item, 3 tool).
public static class ItemCategories
{
    public const int Equip = 1;
    public const int Item = 2;
    public const int Tool = 3;
}
