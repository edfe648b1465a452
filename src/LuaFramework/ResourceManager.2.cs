using UnityEngine;

namespace LuaFramework {
    // The item icons: equipment in equipitems_asset ("m" + icon in mequipitems_asset for the
    // equipment view), upgrade items in upitems_asset, tools in items_asset; the icon names come
    // from the item tables.
    public partial class ResourceManager {
        public Sprite LoadItemIconByCategory(int itemCategory, int modelID) {
            DataModelController dataModel = DataModelController.GetInstance();
            if (itemCategory == ItemCategories.Equip)
                return LoadSprite("equipitems_asset", dataModel.GetEquipModelClassByModelID(modelID).Icon);
            if (itemCategory == ItemCategories.Tool)
                return LoadSprite("items_asset", dataModel.GetToolModelClassByModelID(modelID).Icon);
            return LoadSprite("upitems_asset", dataModel.GetUpItemModelClassByModelID(modelID).Icon);
        }

        public Sprite LoadItemIcon(BagItemClass itemData) {
            if (itemData.BagType == (byte)BagModelType.Equip_Bag)
                return LoadSprite("equipitems_asset", itemData.Icon);
            if (itemData.BagType == (byte)BagModelType.UpEquip_Bag)
                return LoadSprite("upitems_asset", itemData.Icon);
            return LoadSprite("items_asset", itemData.Icon);
        }

        public Sprite LoadItemIcon_Equipment(BagItemClass itemData) {
            return LoadSprite("mequipitems_asset", "m" + itemData.Icon);
        }
    }
}
