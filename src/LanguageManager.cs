/// <summary>
/// 语言管理器，主要是修改游戏中所有语言字符，比如在添加语言库的时候可以对照原有的法文
/// </summary>
using UnityEngine;
using System.Collections.Generic;
using LitJson;
public class LanguageManager : Manager
{
    /// <summary>
    /// Stays null until the first LoadLanguage call, and null is the only "not loaded" marker, so
    /// the table is built once and then reused by both lookup methods.
    /// </summary>
    private static Dictionary<string, string> _mDicLanguage = null;

    /// <summary>
    /// 导入语言库
    /// </summary>
    public static void LoadLanguage()
    {
        if (_mDicLanguage == null)
        {
            _mDicLanguage = new Dictionary<string, string>();
            
            // The whole table comes from the LanguageCNModel.txt model data, read as one flat JSON
            // object whose keys map to text.
            string strJson = DataModelController.GetModelData("LanguageCNModel.txt");

            
            JsonData jd = JsonMapper.ToObject(strJson);

            var keys = jd.Keys;
            foreach (var key in keys)
            {
                var json = jd[key];
                // The cast expects each value in that object to be a JSON string.
                _mDicLanguage[key] = (string)json;
            }  
        }
    }

   /// <summary>
   /// 通过代码获得语言字符串
   /// </summary>
   /// <param name="key">Key.</param>
    public static string GetTextByKey(string key)
    {
        if (_mDicLanguage == null)
        {
            LoadLanguage();
        }
        // A missing key gives an empty string rather than null, so callers cannot tell a missing
        // key from an empty translation.
        if (_mDicLanguage.ContainsKey(key))
        {
            return _mDicLanguage[key];
        }
        return string.Empty;
    }
    /// <summary>
    /// 通过一个数组获得一组字符串
    /// </summary>
    /// <param name="key">Key.</param>
    public static string[] GetArrTextByKey(string[] key)
    {
        if (_mDicLanguage == null)
        {
            LoadLanguage();
        }
        // The result keeps the input's length and order, with an empty string in each slot whose
        // key is missing, e.g. {"a", "missing"} gives {text of "a", ""}.
        string[] arrTemp = new string[key.Length];
        for (int i = 0; i < key.Length; i++)
        {
            if (_mDicLanguage.ContainsKey(key[i]))
            {
                arrTemp[i] = _mDicLanguage[key[i]];
            }
            else
            {
                arrTemp[i] = string.Empty;
            }
        }
        return arrTemp;
    }
}
