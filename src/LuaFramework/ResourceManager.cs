/*
 * Text data files are read from bundle folders on first request and cached per bundle and file
 * name until the bundle is unloaded. PreLoadAllAsset walks each folder of the data path to fill
 * that cache. Sprites and prefabs load from Resources by folder/name. A trailing .unity3d is
 * dropped from bundle names before they serve as cache keys or folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LuaInterface;

namespace LuaFramework {
    // The game's asset loader. Bundles are folders of the engine's data folder: the bundle
    // "datamodels.unity3d" is EngineLoop.DataPath/datamodels; sprites and prefabs come from Resources.
    public class ResourceManager : Manager {
        private readonly Dictionary<string, Dictionary<string, string>> m_Texts = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// The callback runs synchronously, so it has finished before this call returns.
        /// </summary>
        public void Initialize(string manifestName, Action initOK) {
            if (initOK != null) initOK();
        }

        public void PreLoadAllAsset() {
            if (!Directory.Exists(EngineLoop.DataPath)) return;
            foreach (string dir in Directory.GetDirectories(EngineLoop.DataPath))
                PreLoadAsset(Path.GetFileName(dir));
        }

        public void PreLoadAsset(string abName) {
            string dir = BundlePath(abName);
            if (!Directory.Exists(dir)) return;
            foreach (string file in Directory.GetFiles(dir, "*.txt"))
                GetDataModelText(abName, Path.GetFileName(file));
        }

        public string GetDataModelText(string typeText, string key) {
            // A key with no extension gets .txt, so "MapAirModel" becomes "MapAirModel.txt". A key
            // that already has an extension is left as is.
            if (Path.GetExtension(key) == string.Empty) key += ".txt";
            Dictionary<string, string> texts;
            string bundle = BundleName(typeText);
            if (!m_Texts.TryGetValue(bundle, out texts)) m_Texts[bundle] = texts = new Dictionary<string, string>();
            string text;
            // Only a cache miss reads the disk, and a missing file throws from File.ReadAllText
            // with nothing cached for that key. Example: ("datamodels.unity3d", "MapAirModel")
            // reads DataPath/datamodels/MapAirModel.txt.
            if (!texts.TryGetValue(key, out text)) texts[key] = text = File.ReadAllText(Path.Combine(BundlePath(bundle), key));
            return text;
        }

        public void UnloadAssetBundle(string abName, bool unloadAllLoadedObjects) {
            // Drops the cached texts, so the next GetDataModelText for this bundle rereads the
            // files.
            m_Texts.Remove(BundleName(abName));
        }

        public Sprite LoadSprite(string absPath, string texName) {
            return Resources.Load<Sprite>(absPath + "/" + texName);
        }

        public Sprite LoadSkillIcon(string skillName) {
            return LoadSprite("skillicons_asset", skillName);
        }

        public Sprite LoadSkillIcon(int type, int index) {
            return LoadSprite("skillicons_asset", "skill_" + type + "_" + index);
        }

        public void LoadPrefab(string abName, string assetName, Action<UnityEngine.Object[]> func) {
            LoadPrefab(abName, new string[] { assetName }, func);
        }

        public void LoadPrefab(string abName, string[] assetNames, Action<UnityEngine.Object[]> func) {
            UnityEngine.Object[] objs = LoadPrefabs(abName, assetNames);
            if (func != null) func(objs);
        }

        public void LoadPrefab(string abName, string[] assetNames, LuaFunction func) {
            UnityEngine.Object[] objs = LoadPrefabs(abName, assetNames);
            // The cast passes the array as one Lua argument. Without it the array would fill the
            // params list and each object would arrive separately.
            if (func != null) func.Call((object)objs);
        }

        private static UnityEngine.Object[] LoadPrefabs(string abName, string[] assetNames) {
            UnityEngine.Object[] objs = new UnityEngine.Object[assetNames.Length];
            // Each slot holds Resources.Load's result, which is null for a name not found, so the
            // array has one slot per name.
            for (int i = 0; i < assetNames.Length; i++)
                objs[i] = Resources.Load<GameObject>(BundleName(abName) + "/" + assetNames[i]);
            return objs;
        }

        private static string BundleName(string abName) {
            // Eight is the length of ".unity3d", so "datamodels.unity3d" becomes "datamodels".
            return abName.EndsWith(".unity3d") ? abName.Substring(0, abName.Length - 8) : abName;
        }

        private static string BundlePath(string abName) {
            return Path.Combine(EngineLoop.DataPath, BundleName(abName));
        }

        public Sprite LoadItemIconByCategory(int itemCategory, int modelID) {
            DataModelController dataModel = DataModelController.GetInstance();
            if (itemCategory == ItemCategories.Equip)
                return LoadSprite("equipitems_asset", dataModel.GetEquipModelClassByModelID(modelID).Icon);
            if (itemCategory == ItemCategories.Tool)
                return LoadSprite("items_asset", dataModel.GetToolModelClassByModelID(modelID).Icon);
            // Any category other than Equip and Tool falls to upitems_asset, as any bag type but
            // the two named falls to items_asset in LoadItemIcon.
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
