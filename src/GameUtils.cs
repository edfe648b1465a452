/*
 * Helper routines for a Unity game's UI and login flow. Remembered login names with their
 * passwords, and the last server used per name, are kept in PlayerPrefs as "key,value|key,value"
 * strings and mirrored in two static collections. Load them with SetLoginNameList and
 * SetLoginServerList before reading them, and save them with SetLoginNamePw and
 * SetLoginNameServer. The other methods are stateless: they format durations and chat timestamps,
 * get Unix seconds, set up UI components and tweens, search unit equipment, and group map models
 * by chapter.
 */
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class GameUtils
{
    public static void doDebug(string strMsg, int iType = 0)
    {
    }
    /// <summary>
    /// Remembered name/password pairs, newest first and at most 10. It is null until
    /// SetLoginNameList or SetLoginNamePw fills it, and SetLoginNameList leaves it null when
    /// nothing is stored.
    /// </summary>
    static public List<KeyValuePair<string, string>> listLogin = null;


    /// <summary>
    /// Maps each login name to its last server ID. SetLoginServerList fills it once, and later
    /// calls do not reload it.
    /// </summary>
    static public Dictionary<string, int> dicLoginServer = null;
    

	//登录输入框中的信息，缓存起来，为了用户下次方便使用
    public static void SetLoginNamePw(string strName, string strPassWord)
    {
        // Null or empty names are ignored, and then nothing is written to PlayerPrefs.
        if(strName != null && strName != string.Empty)
        {
            if (listLogin != null)
            {
                foreach (var item in listLogin)
                {
					//先把登录名删除掉，因为是曾经输入过的正确的登录名，
                    if (item.Key.Trim().Equals(strName.Trim()))
                    {
                        // Removing inside the foreach is only allowed because of the break that
                        // follows, since further enumeration would throw. Names are compared after
                        // trimming, so " bob" replaces "bob".
                        listLogin.Remove(item);
                        break;
                    }
                }
            }
            else
            {
                listLogin = new List<KeyValuePair<string, string>>();
            }
            listLogin.Insert(0, new KeyValuePair<string, string>(strName.Trim(), strPassWord.Trim()));
			// The list held at most 10 before the insert, so at most 11 now. Removing index 10
			// drops the oldest entry, for example the 11th distinct name pushes out the one saved
			// first.
			if(listLogin.Count > 10){
				listLogin.RemoveAt(10);
			}
            var sb = new System.Text.StringBuilder();
            string strNameSave = string.Empty;
            foreach (var item in listLogin)
            {
                sb.Append(item.Key);
                sb.Append(",");
                sb.Append(item.Value);
                sb.Append("|");
            }
            strNameSave = sb.ToString();
            if (strNameSave != string.Empty)
            {
                strNameSave = strNameSave.Substring(0, strNameSave.Length - 1);
            }
            doDebug("strNameSave=" + strNameSave, 0);
            PlayerPrefs.SetString(Contans.Key_LoginName, strNameSave);
        }
    }
    //从缓存中获取登录名和密码，并构造成List<KeyValuePair<string, string>>格式
    public static void SetLoginNameList()
    {
        // The list is cleared first, so a missing or blank key leaves it null rather than holding
        // stale entries.
        listLogin = null;
        if (PlayerPrefs.HasKey(Contans.Key_LoginName))
        {
            string strName = PlayerPrefs.GetString(Contans.Key_LoginName);
            if (strName.Trim() != string.Empty)
            {
                string[] arrName = strName.Split('|');
                if (arrName.Length > 0)
                {
                    listLogin = new List<KeyValuePair<string, string>>();
                    for (int i = 0; i < arrName.Length; i++)
                    {
                        string[] arrSingle = arrName[i].Split(',');
                        // Segments without a comma are skipped. Only the first two comma fields
                        // are used.
                        if (arrSingle.Length > 1)
                        {
                            listLogin.Add(new KeyValuePair<string, string>(arrSingle[0], arrSingle[1]));
                        }
                    }
                }
            }
        }
    }

    public static void SetLoginServerList()
    {
        // The stored string is read only the first time, when the dictionary is still null. After
        // that the in-memory dictionary is the source of truth.
        if (dicLoginServer == null)
        {
            dicLoginServer = new Dictionary<string, int>();
            if (PlayerPrefs.HasKey(Contans.Key_LoginServer))
            {
                string strName = PlayerPrefs.GetString(Contans.Key_LoginServer);
                if (strName.Trim() != string.Empty)
                {
                    string[] arrName = strName.Split('|');
                    if (arrName.Length > 0)
                    {
                        for (int i = 0; i < arrName.Length; i++)
                        {
                            string[] arrSingle = arrName[i].Split(',');
                            if (arrSingle.Length > 1)
                            {
                                // A later duplicate name overwrites an earlier one.
                                // Convert.ToInt32 throws FormatException on a non-numeric server
                                // field.
                                dicLoginServer[arrSingle[0]] = System.Convert.ToInt32(arrSingle[1]);
                            }
                        }
                    }
                }
            }
        }
    }

    public static void SetLoginNameServer(string strName, int iServerID)
    {
        // Loads the stored map first, so the rewrite below keeps the servers of other names and
        // does not replace them with a single entry.
        SetLoginServerList();
        dicLoginServer[strName] = iServerID;
        var sb = new System.Text.StringBuilder();
        string strNameSave = string.Empty;
        foreach (var item in dicLoginServer)
        {
            sb.Append(item.Key);
            sb.Append(",");
            sb.Append(item.Value);
            sb.Append("|");
        }
        strNameSave = sb.ToString();
        if (strNameSave != string.Empty)
        {
            strNameSave = strNameSave.Substring(0, strNameSave.Length - 1);
        }
        doDebug("strNameSave=" + strNameSave, 0);
        PlayerPrefs.SetString(Contans.Key_LoginServer, strNameSave);
    }

    /// <summary>
    /// Returns -1 when the name is unknown. It also returns -1 when SetLoginServerList has not run
    /// yet, because this method does not load the map itself.
    /// </summary>
    public static int GetLoginServerByName(string strName)
    {
        int iServerID = -1;
        if ( dicLoginServer != null && dicLoginServer.ContainsKey(strName))
        {
            iServerID = dicLoginServer[strName];
        }
        return iServerID;
    }


	/// <summary>
	/// 对话的时间改为24小时制
	/// </summary>
    public static string GetChatFrameTimeStr(long date)
    {
        // The long is taken as DateTime ticks. The result is compared with local DateTime.Today,
        // so the "today" and "yesterday" branches follow the device clock.
        DateTime dt = new DateTime(date);
        DateTime yesterday = DateTime.Today.Subtract(new TimeSpan(1, 0, 0, 0));
        if (dt.Year == DateTime.Today.Year)
        {
            //当天
            if (dt.DayOfYear == DateTime.Today.DayOfYear)
            {
                // Picks a day-part prefix from the hour. Before 5, before 11, before 14 and before
                // 18 each get their own label, and the rest get the evening label. For example,
                // 13:30 today falls in the band under 14.
                if (dt.Hour < 5)
                    return dt.ToString("午夜 HH:mm");
                else if (dt.Hour < 11)
                    return dt.ToString("上午 HH:mm");
                else if (dt.Hour < 14)
                    return dt.ToString("中午 HH:mm");
                else if (dt.Hour < 18)
                    return dt.ToString("下午 HH:mm");
                else
                    return dt.ToString("晚上 HH:mm");
            }
        }
        //昨天
        if (dt.Year == yesterday.Year && dt.DayOfYear == yesterday.DayOfYear)
        {
            // Comparing yesterday's own year and day-of-year means a message sent on Dec 31 is
            // still labeled "yesterday" on Jan 1.
            return dt.ToString("昨天 HH:mm");
        }
        //当年
        if (dt.Year == DateTime.Today.Year)
        {
            return dt.ToString("MM月dd日 HH:mm");
        }

        // Older than the current year: full date with seconds.
        return dt.ToString("yyyy/MM/dd HH:mm:ss");
    }

    /// <summary>
    /// 获得当前是星期几
    /// </summary>
    /// <param name="dateNow"></param>
    /// <returns></returns>
    public static int GetWeekBySec(DateTime dateNow)
    {
        // Maps DayOfWeek to 1 for Monday through 7 for Sunday, unlike the enum's 0 for Sunday. The
        // initial 1 is kept only if no case matches.
        int week = 1;

        switch (dateNow.DayOfWeek.ToString())
        {
            case "Monday":
                week = 1;
                break;
            case "Tuesday":
                week = 2;
                break;
            case "Wednesday":
                week = 3;
                break;
            case "Thursday":
                week = 4;
                break;
            case "Friday":
                week = 5;
                break;
            case "Saturday":
                week = 6;
                break;
            case "Sunday":
                week = 7;
                break;

        }
        return week;
    }

    public static Vector3 GetScreenPosByWorldPos(Vector3 vec3World)
    {
        var vec2 = Camera.main.WorldToScreenPoint(vec3World);
        // Drops the camera depth, so the result is a flat screen point. Camera.main must exist.
        return new Vector3(vec2.x, vec2.y, 0);
    }

 
    /// <summary>
    /// 此函数仅供测试代码，移植原有功能使用
    /// </summary>
    /// <param name="gob"></param>
    /// <param name="y"></param>
    /// <param name="itime"></param>
    public static void Remove(GameObject gob,float y,float itime)
    {
        // Starts a DOTween tween that moves the object's local position to (0, y, 0) over itime
        // seconds.
        DG.Tweening.ShortcutExtensions.DOLocalMove(gob.transform, new Vector3(0, y, 0), itime);
    }

    /// <summary>
    /// 根据装备的ID获得相应的武将ID和装备下标
    /// </summary>
    /// <param name="iId"></param>
    /// <returns></returns>
    public static int[] GetUnitIdByEquipID(int iId, Dictionary<int,UnitClass> listUnitSearch)
    {
        // Entry 0 is the unit's ModelID and entry 1 is the equipment slot index. If no unit holds
        // the item, both stay 0.
        int[] arrRtn = new int[2];
       
        foreach (var item in listUnitSearch)
        {
            for (int i = 0; i < item.Value.ArrEquip.Length; i++)
            {
                if (item.Value.ArrEquip[i] == iId)
                {
                    arrRtn[0] = item.Value.ModelID;
                    arrRtn[1] = i;
                    // This break leaves only the slot loop, so the search goes on through the
                    // remaining units.
                    break;
                }
            }
        }
        return arrRtn;
    }

    public static int GetNowServerTime()
    {
        // Adds AppDelegate.iServerTimeSpan to local Unix seconds.
        return GetNowTime() + AppDelegate.iServerTimeSpan;
    }
    /// <summary>
	/// 获取当前时间 已秒为单位
	/// </summary>
	/// <returns></returns>
	public static int GetNowTime()
	{
		// Seconds since 1970-01-01 UTC. Convert.ToInt32 rounds the fractional TotalSeconds to the
		// nearest integer.
		return Convert.ToInt32((System.DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
	}

	/// <summary>
	/// 显示时分秒
	/// </summary>
	/// <returns>The string time.</returns>
	/// <param name="iSec">I sec.</param>
	public static string ShowStringTime(int iSec)
	{
		// Zero parts are left out, so 3725 gives "1时2分5秒", 60 gives "1分", and 0 gives an empty
		// string.
		int iHour = Convert.ToInt32(iSec / (60 * 60));
		int iMinute = Convert.ToInt32((iSec % 3600) / 60);

        iSec = iSec % 60;
		
		string strHour ="";
		string strMinute = "";
		string strSecond = "";
		if(iHour>0)
		{
			strHour = iHour + "时";
		}
		
		if(iMinute>0)
		{
			strMinute = iMinute  + "分";
		}
		if(iSec>0)
		{
			strSecond = iSec + "秒";
		}
		
		return  strHour + strMinute + strSecond;
	}


    /// <summary>
    /// 把剩余系数转为相应的时间格式
    /// </summary>
    /// <param name="iTime"></param>
    /// <returns></returns>
    public static string GetTimeStr(int iTime)
    {
        // Hours appear only when nonzero. Minutes and seconds are always two digits, so 3605 gives
        // "1小时00分05秒" and 65 gives "01分05秒".
        int iHour = Convert.ToInt32(iTime / (60 * 60));

        int iMinute = Convert.ToInt32((iTime % 3600) / 60);

        int iSecond = iTime % 60;

        var sb = new System.Text.StringBuilder();
        if (iHour > 0)
        {
            sb.Append(iHour.ToString());
            sb.Append("小时");
        }

        if (iMinute >= 10)
        {
            sb.Append(iMinute.ToString());
            sb.Append("分");
        }
        else if (iMinute > 0)
        {
            sb.Append("0");
            sb.Append(iMinute.ToString());
            sb.Append("分");
        }
        else
        {
            sb.Append("00分");
        }

        if (iSecond >= 10)
        {
            sb.Append(iSecond.ToString());
            sb.Append("秒");
        }
        else if (iSecond > 0)
        {
            sb.Append("0");
            sb.Append(iSecond.ToString());
            sb.Append("秒");
        }
        else
        {
            sb.Append("00秒");
        }
       

        return sb.ToString();
    }
    public static string GetTime(int iTime)
    {
        // With hours present only hours and minutes are shown, for example 3605 gives "1时00分".
        // Without hours, minutes and seconds are shown, for example 125 gives "02分05秒".
        int iHour = Convert.ToInt32(iTime / (60 * 60));

        int iMinute = Convert.ToInt32((iTime % 3600) / 60);

        int iSecond = iTime % 60;

        var sb = new System.Text.StringBuilder();

        if (iHour > 0)
        {
            sb.Append(iHour.ToString());
            sb.Append("时");

            if (iMinute >= 10)
            {
                sb.Append(iMinute.ToString());
                sb.Append("分");
            }
            else if (iMinute > 0)
            {
                sb.Append("0");
                sb.Append(iMinute.ToString());
                sb.Append("分");
            }
            else
            {
                sb.Append("00分");
            }
        }
        else
        {
            if (iMinute >= 10)
            {
                sb.Append(iMinute.ToString());
                sb.Append("分");
            }
            else if (iMinute > 0)
            {
                sb.Append("0");
                sb.Append(iMinute.ToString());
                sb.Append("分");
            }
            else
            {
                sb.Append("00分");
            }

            if (iSecond >= 10)
            {
                sb.Append(iSecond.ToString());
                sb.Append("秒");
            }
            else if (iSecond > 0)
            {
                sb.Append("0");
                sb.Append(iSecond.ToString());
                sb.Append("秒");
            }
            else
            {
                sb.Append("00秒");
            }
        }

        return sb.ToString();
    }

    public static void SetTextIndent(Text text, string str)
    {
        // Prepends two U+3000 ideographic spaces as a first-line indent that is two CJK characters
        // wide.
        text.text = "\u3000\u3000" + str;
    }

    /// <summary>
    /// 把toggle设置为打开状态
    /// </summary>
    /// <param name="obj"></param>
    public static void SetToggleTrue(GameObject obj)
    {
        obj.GetComponent<Toggle>().isOn = true;
    }

    /// <summary>
    /// 设置新手引导
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="str"></param>
    public static void SetNewerGuide(GameObject obj, int iType, string str)
    {
        obj.GetComponent<NewerGuide>().SetPersonAndText(iType,str);
    }


    /// <summary>
    /// 获得字符的长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int StringLength(string str)
    {
        // Counts UTF-16 code units, so a character outside the BMP counts as 2.
        return str.Length;
    }
    /// <summary>
    /// Returns false as soon as any character is in the ASCII range (≤127). An empty string returns
    /// true.
    /// </summary>
    public static bool StringChinese(string str)
    {
        bool bllu = true;
        for (int i = 0; i < str.Length; i++)
        {
                if (str[i] <= 127)
                {
                    bllu = false;
                    break;
                }
        }
            
        return bllu;
    }

	/// <summary>
	/// 获得地图列表 以章节为单位，每一章节是地图列表
	/// </summary>
	/// <param name="dicMainMapList"></param>
	/// <returns></returns>
	public static List<List<MapModelClass>> GetMapList(Dictionary<int, MapClass> dicMainMapList)
	{
        // Each entry of the air-model data becomes one chapter list, in the dictionary's
        // enumeration order. Every map ID it lists must exist in the map model data, or the
        // indexer throws KeyNotFoundException.
        Dictionary<int, MapModelClass> dicMapModel = DataModelController.GetInstance().GetMapModelData();

        Dictionary<int, List<MapModelClass>> dicMapAir = new Dictionary<int, List<MapModelClass>>();
        List<int> listId = new List<int>();
        foreach (var item in DataModelController.GetInstance().GetMapAirModelData())
        { 
            // A duplicate key can't occur in a dictionary, so this guard always creates the list.
            // listId records the key order for the output.
            if(!dicMapAir.ContainsKey(item.Key)){
                List<MapModelClass> listMap = new List<MapModelClass>();
                dicMapAir.Add(item.Key, listMap);
                listId.Add(item.Key);
            }
            for (int i = 0; i < item.Value.ArrMapIds.Length; i++)
            {
                // Maps whose Type is 99 are left out of the chapter.
                if (dicMapModel[item.Value.ArrMapIds[i]].Type != 99)
                {
                    dicMapAir[item.Key].Add(dicMapModel[item.Value.ArrMapIds[i]]);
                }
            }
        }

        List<List<MapModelClass>> listReturn = new List<List<MapModelClass>>();
        for (int i = 0; i < listId.Count; i++)
        {
            listReturn.Add(dicMapAir[listId[i]]);
        }
        
        return listReturn;
			
	}

}
