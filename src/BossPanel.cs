/*
 * Drives a boss-event panel: Start wires the buttons, fills in the player's club name and ability,
 * registers MsgDelegateBoss with the network manager and sends a query, and OnDestroy removes that
 * same delegate. The query reply gives the event's start and end times as HHmm numbers, the
 * required grade, the last killer, the boss id and remaining score, and the ranking rows. From
 * these it starts coroutines that ease the HP bar, count down to the event's end or next start,
 * and build one ranking row per entry. Reward buttons look up reward JSON from DataModelController
 * and turn each reward into an award cell, whose click opens an info popup. Shared fields carry
 * state between these paths: nextStartTime and startNum gate the start button, sliderBool keeps
 * the bar animating after the first HP push, and rankingClose decides when closing destroys the
 * panel.
 */
using UnityEngine;
using System.Collections;
using LuaFramework;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System;
using System.Text;
using LitJson;

public class BossPanel : Base {
    const int BossPanelLayer = 11;
    /// <summary>
    /// Message ids: 20010 is sent from Start and its reply carries all panel data, 20011 is both
    /// sent by the close button and answered by the server, and 20012 is only received as an HP
    /// change push.
    /// </summary>
    const short MSG_QUERY_BOSS_ACTIVITY = 20010;
    const short MSG_CLOSE_BOSS_ACTIVITY = 20011;
    const short MSG_CHANGE_BOSS_HP_PUSH = 20012;

    public Text text_Time;
    public Text text_PlayerRanking;
    public Text text_PlayerName;
    public Text text_PlayerAbility;
    public Text text_hp;
    public Slider boss_Solider;
    
    public GameObject panel_tip;
    public Button Btn_tip;
    public Button Btn_tipClose;

     // 排行奖励界面
    public Button Btn_last;
    Button Btn_Start;

    public Button Btn_Close;

    public Transform Image_Award;
    Text text_tip;
    public Button Btn_Award;
    Transform ranking_itemParent;
    public Text boss_SliderText;
    Text text_nextStartTime;
    /// <summary>
    /// Server timestamp in seconds before which the start button shows a cooldown dialog. It stays
    /// 0, which lets the player start, until RankingPlayer finds the player's own row.
    /// </summary>
    int nextStartTime;
    string killersName = string.Empty;
    /// <summary>
    /// Starts at 1, so the close button by itself does not destroy the panel. Only a close reply
    /// carrying 0 sets it to 0.
    /// </summary>
    byte rankingClose = 1;
    Text NoRen_Text;

    public DragonBones.UnityArmatureComponent unityArmature;
    /// <summary>
    /// Held in a field so that OnDestroy removes the same delegate instance that Start registered.
    /// </summary>
    NetworkManager.ReceiveMessageDelegate msgDelegate_Boss;
    short activityStartTime;
    short activityEndTime;
    /// <summary>
    /// Minimum IOffcierID needed to start the fight, taken from the query reply.
    /// </summary>
    byte playerGrade;
    byte coolingTime;
    int killersID;
    byte bossID;
    short arrayLength;
    List<Dictionary<string, string>> List_rankingItem;
    /// <summary>
    /// Counts HP pushes. showSlider's loop keeps running while it is nonzero, and only the first
    /// push starts that loop. Nothing in this class resets it, so after the first push the bar
    /// keeps animating for the panel's lifetime.
    /// </summary>
    int sliderBool;
    int BossScore;
    int nowTime;
    /// <summary>
    /// Substring bounds for splitting an HHmm value, set again before each use. Three digits such
    /// as 930 give hour 0..1 and minutes 1..3, and four digits such as 2030 give hour 0..2 and
    /// minutes 2..4.
    /// </summary>
    int start;
    int length;
    int end;
    int endLength;
    /// <summary>
    /// Seconds until the next event start, counted down by waitTime(2).
    /// </summary>
    int waitNextTime_1;
    /// <summary>
    /// Seconds left on the player's own cooldown, counted down by waitTime(1).
    /// </summary>
    int midwaitTime;
    bool isStartOK;
    int temp;
    /// <summary>
    /// Raised when the player starts a fight. A nonzero value makes ShowActivityTime show the
    /// countdown text instead of the start button, and the end-of-event countdown resets it to 0.
    /// </summary>
    int startNum;
    /// <summary>
    /// Bar fraction the HP slider eases from; it starts full.
    /// </summary>
    float currentValue = 1f;

	void Start ()
    {
        transform.GetComponent<ParentUIEvent>().iLayer = BossPanelLayer;
        text_nextStartTime = transform.FindChild("Image_Right_BG/Text_NextTime").GetComponent<Text>();
        Btn_tip.GetComponent<Button>().onClick.AddListener(() => { OnBtn_tipClick(); });
        Btn_last.GetComponent<Button>().onClick.AddListener(() => { OnBtn_lastClick(); });
        Btn_Start = transform.FindChild("Image_Right_BG/ButtonGreenL_Start").GetComponent<Button>();
        Btn_Start.GetComponent<Button>().onClick.AddListener(() => { OnBtn_StartClick(); });
        Btn_Close = transform.FindChild("Image_Right_BG/Button_Close").GetComponent<Button>();
        Btn_Close.onClick.AddListener(() => { OnBtn_Close(); });
        // Hidden until ShowActivityTime finds the event open with startNum at 0.
        Btn_Start.gameObject.SetActive(false);

        text_tip = panel_tip.transform.FindChild("Scroll View/Viewport/Content").GetComponent<Text>();
        ranking_itemParent = transform.FindChild("Scroll View_ranking/Viewport/Content").transform;
        NoRen_Text = transform.FindChild("Scroll View_ranking/Text_prompt").GetComponent<Text>();

        if (text_PlayerName != null)
        {
            text_PlayerName.text = AppDelegate.clubClassMy.ClubName;
        }
        
       
        text_PlayerAbility.text = AppDelegate.clubClassMy.AbilityNow.ToString();
        text_hp.text = 0 + string.Empty;
        // Placeholder values until RankingPlayer finds the player's own row.
        text_PlayerRanking.text = "-";
        ShowBossPerson();

        // The delegate is registered before the query goes out, so the reply has a handler.
        msgDelegate_Boss = MsgDelegateBoss;
        NetManager.AddMessageDelegate(msgDelegate_Boss);

        NetBitStream outPutstream = new NetBitStream();
        outPutstream.BeginWrite(MSG_QUERY_BOSS_ACTIVITY); 
        NetManager.Send(outPutstream);
    }

    

    /// <summary>
    /// 消息回调
    /// </summary>
    /// <param name="bitStream"></param>
    public void MsgDelegateBoss(NetBitStream bitStream)
    {
        // The query reply is read in this exact order: byte flag (only 0 carries data), short
        // start HHmm, short end HHmm, byte grade, byte cooling time, int killer id, string killer
        // name, byte boss id, int boss score, short row count, then the rows read by
        // RankingPlayer. Any other flag leaves the panel as Start filled it.
        if (bitStream.MsgId == MSG_QUERY_BOSS_ACTIVITY)
        {
            byte ifRaking = bitStream.ReadByte();
            if (ifRaking == 0)
            {
                //读取信息
                activityStartTime = bitStream.ReadShort();
                activityEndTime = bitStream.ReadShort();
                playerGrade = bitStream.ReadByte();            
                coolingTime = bitStream.ReadByte();
                killersID = bitStream.ReadInt();
                killersName = bitStream.ReadString();
                bossID = bitStream.ReadByte();
                

                //刷新血条
                BossScore = bitStream.ReadInt();
                // Stored globally because showSlider reads it each frame after its first pass, and
                // OnBtn_AwardClick picks a reward table by it.
                AppDelegate.changeScore = BossScore;
                boss_SliderText.text = BossScore + "/" + DataModelController.GetInstance().GetBossNPCData()[bossID][bossID].AllScore;
                // If no HP push has arrived yet, sliderBool is 0. The coroutine then skips its
                // loop and sets the bar straight to BossScore divided by AllScore.
                StartCoroutine(showSlider(BossScore));
                arrayLength = bitStream.ReadShort();
               
                // Started before RankingPlayer so that its first synchronous pass sets the start
                // button first. RankingPlayer can then hide the button again if the player's own
                // cooldown is still running.
                StartCoroutine(ShowActivityTime());
                if (arrayLength != 0)
                {
                    NoRen_Text.text = string.Empty;
                    // Any count outside 0 to 100, including a negative one, is read as 100 rows,
                    // so at most 100 rows are read. RankingPlayer reads all rows before its only
                    // yield, so the stream is consumed during this callback.
                    if (arrayLength <= 100 && arrayLength >= 0)
                    {
                        StartCoroutine(RankingPlayer(bitStream, arrayLength));
                    }
                    else
                    {
                        StartCoroutine(RankingPlayer(bitStream, 100));
                    }
                }
                else
                {
                    NoRen_Text.text = "暂时无人上榜";
                }
            }
        }
        else if (bitStream.MsgId == MSG_CLOSE_BOSS_ACTIVITY)
        {
            // 0 means the server accepted the close, and the panel is destroyed at once.
            rankingClose = bitStream.ReadByte();
            if (rankingClose == 0)
            {
                Destroy(gameObject);
            }
        }else if (bitStream.MsgId == MSG_CHANGE_BOSS_HP_PUSH)
        {
            // Post-increment: only the push that finds the counter at 0 starts a loop. Later
            // pushes only raise the counter, and the running loop picks up new values from
            // AppDelegate.changeScore.
            if (sliderBool++ == 0)
            {
                StartCoroutine(showSlider(0));
            }
        }
    }

    /// <summary>
    /// 显示活动倒计时的方法
    /// </summary>
    /// <returns></returns>
    IEnumerator ShowActivityTime()
    {
        // Server seconds become local clock text, and the hour and minute digits are joined into
        // an HHmm number. For example, 09:05:42 gives 905, which compares directly with
        // activityStartTime and activityEndTime.
        string NowTime = GetDateTime(GameUtils.GetNowServerTime()).ToString("HH:mm:ss");
        string[] time_arr = NowTime.Split(':');
        nowTime = Convert.ToInt32(time_arr[0] + time_arr[1]);
        // Boss already defeated: only this branch can run, because every later branch also needs
        // BossScore above 0. It counts down to the start hour on the next day.
        if (BossScore <= 0)
        {
            transform.FindChild("Image_Right_BG/Image_Silder_BG/Image_Time").gameObject.SetActive(false);
            transform.FindChild("Image_Right_BG/Image_Silder_BG/Image_Slicer_Title").gameObject.SetActive(false);
            string endStr = activityStartTime.ToString();
            if (endStr.Length < 4)
            {
                start = 0;
                length = 1;
                end = 1;
                endLength = 2;
            }
            else
            {
                start = 0;
                length = 2;
                end = 2;
                endLength = 2;
            }
            int endTime_Shi = int.Parse(endStr.Substring(start, length));
            int endTime_Fen = int.Parse(endStr.Substring(end, endLength));
            int nowTime_Shi = int.Parse(time_arr[0]);
            int nowTime_Fen = int.Parse(time_arr[1]);

            text_nextStartTime.gameObject.SetActive(true);
            //相差一小时
            if (nowTime_Shi == endTime_Shi - 1 && 60 - nowTime_Fen == 1)
            {
                if (time_arr[2] != null)
                {
                    waitNextTime_1 = 60 - int.Parse(time_arr[2]);
                }
            }
            else
            {
                // Start minutes are not used here. For example, now 21:10 with start 2000 gives
                // ((23-21)*60 + 50 + 20*60)*60 = 82200 seconds, which is 22 hours 50 minutes.
                waitNextTime_1 = ((23 - nowTime_Shi) * 60 + (60 - nowTime_Fen) + endTime_Shi * 60) * 60;
            }
            StartCoroutine(waitTime(2));
            showSkil(killersName); 
            
        }
        // Event open: shows the end countdown, and shows the start button only while startNum is
        // 0.
        if (ActivityOpen(nowTime))
        {
            transform.FindChild("Image_Right_BG/Image_Silder_BG/Image_Time").gameObject.SetActive(true);
            transform.FindChild("Image_Right_BG/Image_Silder_BG/Image_Slicer_Title").gameObject.SetActive(true);
            if (startNum >= 1)
            {
                Btn_Start.gameObject.SetActive(false);
                text_nextStartTime.gameObject.SetActive(true);
            }
            else
            {
                Btn_Start.gameObject.SetActive(true);
                text_nextStartTime.gameObject.SetActive(false);
            }
            int SurTimeMiao = 0;
            string endStr = activityEndTime.ToString();
            if (endStr.Length < 4)
            {
                start = 0;
                length = 1;
                end = 1;
                endLength = 2;
            }
            else
            {
                start = 0;
                length = 2;
                end = 2;
                endLength = 2;
            }
            int endTime_Shi = int.Parse(endStr.Substring(start, length));
            int endTime_Fen = int.Parse(endStr.Substring(end, endLength));

            // Same hour as the end: the remaining whole minutes times 60, or in the final minute
            // the seconds left in that minute. For example, end 2130 at 21:10 gives 1200.
            if (endTime_Shi == int.Parse(time_arr[0]))
            {
                if (endTime_Fen > int.Parse(time_arr[1]))
                {
                    if (endTime_Fen - 1 == int.Parse(time_arr[1]))
                    {
                        if (time_arr[2] != null)
                        {
                            SurTimeMiao = 60 - int.Parse(time_arr[2]);
                        }
                    }
                    else
                    {
                        SurTimeMiao = (endTime_Fen - int.Parse(time_arr[1])) * 60;
                    }
                }
            }
            else
            {
                // Different hour: counts to the top of the end hour. For example, end 2200 at
                // 21:10 gives ((22-1-21)*60 + 50)*60 = 3000; end minutes are not added.
                SurTimeMiao = ((endTime_Shi - 1 - int.Parse(time_arr[0])) * 60 + (60 - int.Parse(time_arr[1]))) * 60;
            }
            if (text_Time != null)
            {
                // Ticks one second per WaitForSeconds(1). When it reaches 0, the start button is
                // hidden and startNum is reset, so a later query reply may show the button again.
                while (SurTimeMiao > 0)
                {
                    SurTimeMiao--;
                    text_Time.text = ShowTime(SurTimeMiao);
                    yield return new WaitForSeconds(1);
                }
                startNum = 0;
                Btn_Start.gameObject.SetActive(false);
            }
        }
        else if(nowTime < activityStartTime && BossScore > 0){
           
            transform.FindChild("Image_Right_BG/Image_Silder_BG/Image_Time").gameObject.SetActive(false);
            transform.FindChild("Image_Right_BG/Image_Silder_BG/Image_Slicer_Title").gameObject.SetActive(false);
            string endStr = activityStartTime.ToString();
            if (endStr.Length < 4)
            {
                start = 0;
                length = 1;
                end = 1;
                endLength = 2;
            }
            else
            {
                start = 0;
                length = 2;
                end = 2;
                endLength = 2;
            }
            int endTime_Shi = int.Parse(endStr.Substring(start, length));
            int endTime_Fen = int.Parse(endStr.Substring(end, endLength));
            int nowTime_Shi = int.Parse(time_arr[0]);
            int nowTime_Fen = int.Parse(time_arr[1]);
            
            text_nextStartTime.gameObject.SetActive(true);
            // Same hour as the start: the remaining minutes times 60. For example, start 2030 at
            // 20:10 gives 1200.
            if (endTime_Shi == nowTime_Shi)
            {
                waitNextTime_1 = (endTime_Fen - nowTime_Fen) * 60;
                if (60 - nowTime_Fen == 1)
                {
                    if (time_arr[2] != null)
                    {
                        waitNextTime_1 = (60 - int.Parse(time_arr[2]));
                    }
                }

            }
            else if (endTime_Shi - 1 - nowTime_Shi == 0)
            {
                if (60 - nowTime_Fen == 1)
                {
                    if (time_arr[2] != null)
                    {
                        waitNextTime_1 = (60 - int.Parse(time_arr[2]));
                    }
                }
                else
                {
                    waitNextTime_1 = (60 - int.Parse(time_arr[1])) * 60;
                }
            }
            else
            {
                // Start two or more hours ahead. For example, start 2000 at 18:15 gives
                // ((20-1-18)*60 + 45)*60 = 6300 seconds.
                waitNextTime_1 = ((endTime_Shi - 1 - nowTime_Shi) * 60 + (60 - nowTime_Fen)) * 60;
            }
            StartCoroutine(waitTime(2));
            showSkil(killersName); 
        }
        else if (nowTime >= activityEndTime && BossScore > 0)
        {
            transform.FindChild("Image_Right_BG/Image_Silder_BG/Image_Time").gameObject.SetActive(false);
            transform.FindChild("Image_Right_BG/Image_Silder_BG/Image_Slicer_Title").gameObject.SetActive(false);
            string endStr = activityStartTime.ToString();
            if (endStr.Length < 4)
            {
                start = 0;
                length = 1;
            }
            else
            {
                start = 0;
                length = 2;
            }
            int endTime_Shi = int.Parse(endStr.Substring(start, length)); ;
            int nowTime_Shi = int.Parse(time_arr[0]);
            int nowTime_Fen = int.Parse(time_arr[1]);
            
            text_nextStartTime.gameObject.SetActive(true);
            if (nowTime_Shi == endTime_Shi - 1 && 60 - nowTime_Fen == 1)
            {
                if (time_arr[2] != null)
                {
                    waitNextTime_1 = 60 - int.Parse(time_arr[2]);
                }
            }
            else
            {
                waitNextTime_1 = ((23 - nowTime_Shi) * 60 + (60 - nowTime_Fen) + endTime_Shi * 60) * 60;
            }
            StartCoroutine(waitTime(2));
            showSkil(killersName);
        }
    }
    /// <summary>
    /// The event is open from its start time up to its end time (both HHmm) while the boss has
    /// score left.
    /// </summary>
    bool ActivityOpen(int iTime)
    {
        return activityStartTime <= iTime && iTime < activityEndTime && BossScore > 0;
    }
    /// <summary>
    /// 显示连续击杀者数据
    /// </summary>
    /// <param name="killName"></param>
    void showSkil(string killName)
    {
        // Shows the last-killer panel. The empty check reads the field rather than the parameter,
        // and callers pass killersName itself.
        GameObject kill = transform.FindChild("Image_Right_BG/Image_Silder_BG/Kill").gameObject;
        kill.SetActive(true);
        Text text_killersName = kill.transform.FindChild("Text_killersName").GetComponent<Text>();
        if (killersName == string.Empty)
        {
            text_killersName.text = "无";
        }
        else
        {
            text_killersName.text = killName;
        }
    }

    /// <summary>
    /// 距离下次Boss活动开始的倒计时
    /// </summary>
    /// <param name="mark"></param>
    /// <returns></returns>
    IEnumerator waitTime(int mark)
    {
        // Mark 1 runs the player's cooldown from midwaitTime and stops at 1 rather than 0. It then
        // shows the start button only if the event is open at the current server HHmm.
        if (mark == 1)
        {
            int surTime = midwaitTime;
            while (surTime > 1)
            {
                surTime--;
                text_nextStartTime.text = "需等待" + ShowTime(surTime) + "开启下一场战斗";
                yield return new WaitForSeconds(1);
            }
            if (ActivityOpen(Convert.ToInt32(GetDateTime(GameUtils.GetNowServerTime()).ToString("HHmm"))))
            {
                text_nextStartTime.gameObject.SetActive(false);
                Btn_Start.gameObject.SetActive(true);
            }
        }
        else if (mark == 2) {
            // Mark 2 counts waitNextTime_1 down to 0 and changes nothing else.
            int surTime = waitNextTime_1;
            while (surTime > 0)
            {
                surTime--;
                text_nextStartTime.text = "距离下次活动开启时间还有" + ShowTime(surTime);
                yield return new WaitForSeconds(1);
            }
        }
    }



    /// <summary>
    /// 把秒数转化为分钟秒
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    string ShowTime(int time)
    {
        // Formats seconds with 时/分/秒 units and drops trailing zero parts. For example, 3600 gives
        // 1时, 3660 gives 1时1分, 3661 gives 1时1分1秒, 120 gives 2分, 75 gives 1分15秒, and 60 gives 1分,
        // while 0 gives 0分.
        StringBuilder builder = new StringBuilder();
        if (time >= 3600 && time % 3600 == 0)
        {
            builder.Append((time / 3600).ToString());
            builder.Append("时");
            return builder.ToString();
        }
        else if (time >= 3600 && time % 3600 % 60 == 0)
        {
            builder.Append((time / 3600).ToString());
            builder.Append("时");
            builder.Append((time % 3600 / 60).ToString());
            builder.Append("分");
            return builder.ToString();
        }
        else if (time > 3600)
        {
            builder.Append((time / 3600).ToString());
            builder.Append("时");
            builder.Append((time % 3600 / 60).ToString());
            builder.Append("分");
            builder.Append((time % 3600 % 60).ToString());
            builder.Append("秒");
            return builder.ToString();

        }
        else if (time < 3600 && time % 60 == 0)
        {
            builder.Append((time / 60).ToString());
            builder.Append("分");
            return builder.ToString();
        }
        else if (time < 3600 && time > 60)
        {
            builder.Append((time / 60).ToString());
            builder.Append("分");
            builder.Append((time % 60).ToString());
            builder.Append("秒");
            return builder.ToString();
        }
        else if (time <= 60)
        {
            builder.Append(time.ToString());
            builder.Append("秒");
            return builder.ToString();
        }
        return string.Empty;
    }

    /// <summary>
    /// Rows are read first and built afterwards. Each row is an int id, a string name, an int score
    /// and an int server timestamp. The only yield comes after both loops, so everything runs
    /// synchronously inside StartCoroutine.
    /// </summary>
    IEnumerator RankingPlayer(NetBitStream bitStream, int length) {
        List_rankingItem = new List<Dictionary<string, string>>();
        for (int i = 0; i < length; i++)
        {
            Dictionary<string, string> dic_net = new Dictionary<string, string>();
            dic_net.Add("id", bitStream.ReadInt().ToString());
            dic_net.Add("name", bitStream.ReadString());
            dic_net.Add("score", bitStream.ReadInt().ToString());
            dic_net.Add("time", bitStream.ReadInt().ToString());
            List_rankingItem.Add(dic_net); 
        }
       
        for (int i = 0; i < length; i++)
        {
            // Copied on each iteration so every click handler captures its own row index rather
            // than the shared loop variable.
            int index = i;
            // The player's own row is found by club name equality. Its timestamp is the earliest
            // server time at which the player may start again.
            if (AppDelegate.clubClassMy.ClubName == List_rankingItem[i]["name"])
            {
                // A future timestamp starts the cooldown countdown and hides the start button,
                // overriding what ShowActivityTime just set.
                if (Convert.ToInt32(List_rankingItem[i]["time"]) > GameUtils.GetNowServerTime())
                {
                    midwaitTime = Convert.ToInt32(List_rankingItem[i]["time"]) - GameUtils.GetNowServerTime();
                    if (midwaitTime > 0)
                    {
                        Btn_Start.gameObject.SetActive(false);
                        text_nextStartTime.gameObject.SetActive(true);
                        StartCoroutine(waitTime(1));
                    }
                }
                
                isStartOK = true;
                // Stored even when already past, because OnBtn_StartClick compares the current
                // server time against it.
                nextStartTime = int.Parse(List_rankingItem[i]["time"]);
                Btn_Award.gameObject.SetActive(true);
                // OnBtn_AwardClick parses the 1-based rank in this name to pick a reward entry.
                // For example, the fifth row gives ranking_5.
                Btn_Award.name = "ranking_" + (i + 1);
               
                Btn_Award.GetComponent<Button>().onClick.AddListener(() => { OnBtn_AwardClick(index,Btn_Award.transform); });
                                
                text_hp.text = List_rankingItem[i]["score"];
                // Only the top 50 show a rank number; lower rows show a dash.
                if (i >= 50)
                {
                    text_PlayerRanking.text = "-";
                }
                else
                {
                    text_PlayerRanking.text = (i + 1).ToString();
                }
                
                
            }
            GameObject item = UIManager.AddChild(ranking_itemParent, EUIType.Ranking_Item);
            Button btnBao = item.transform.FindChild("Button_chest").GetComponent<Button>();

            btnBao.GetComponent<Button>().onClick.AddListener(() => { OnBtn_AwardClick(index,btnBao.transform); });

            // The row uses the 0-based index while its chest button uses the 1-based rank. Only
            // the button name is parsed for rewards.
            item.name = "ranking_" + i;
            btnBao.name = "ranking_" + (i+1);
            Text text_rank = item.transform.FindChild("Text_Ranking").GetComponent<Text>();
            if (i < 50)
            {
                // The first three rows swap the number for a medal image. The number is still set,
                // but its text object is hidden.
                if (i == 0)
                {
                    text_rank.gameObject.SetActive(false);
                    item.transform.FindChild("Image_one").gameObject.SetActive(true);
                }
                else if (i == 1)
                {
                    text_rank.gameObject.SetActive(false);
                    item.transform.FindChild("Image_two").gameObject.SetActive(true);
                }
                else if (i == 2)
                {
                    text_rank.gameObject.SetActive(false);
                    item.transform.FindChild("Image_three").gameObject.SetActive(true);
                }
                text_rank.text = (i + 1).ToString();
            }
            else
            {
                text_rank.text = "-";
            }
            if (AppDelegate.clubClassMy.ClubName == List_rankingItem[i]["name"])
            {
                item.transform.FindChild("Text_name").GetComponent<Text>().text = "<color=#38939FFF>" + List_rankingItem[i]["name"] + "</color>";
            }
            else
            {
                item.transform.FindChild("Text_name").GetComponent<Text>().text = List_rankingItem[i]["name"];
            }              
            item.transform.FindChild("Image_hp/Text").GetComponent<Text>().text = List_rankingItem[i]["score"];
        }
        yield return new WaitForEndOfFrame();
    }

    DateTime GetDateTime(int timeStamp)
    {
        // Converts Unix seconds to local time by converting the epoch to local time and adding the
        // seconds as ticks. The cast to long comes before multiplying by 10,000,000 ticks per
        // second, because the int product would overflow for any timestamp above 214.
        DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));  // 当地时区
        long lTime = ((long)timeStamp * 10000000);
        TimeSpan toNow = new TimeSpan(lTime);
        return dateTimeStart.Add(toNow);
    }
    /// <summary>
    /// 更新血条
    /// </summary>
    /// <param name="num">消息血量</param>
    /// <returns></returns>
    IEnumerator showSlider(int num)
    {
        // Eases the bar toward the target fraction. The first pass takes num as the target and
        // clears it, and later passes read AppDelegate.changeScore. As a result, num is still
        // nonzero after the loop only when the loop never ran.
        float allScore = DataModelController.GetInstance().GetBossNPCData()[bossID][bossID].AllScore;
        while (sliderBool != 0)
        {

            if (num != 0)
            {
                temp = num;
                num = 0;
            }
            else
            {
                temp = AppDelegate.changeScore;
            }

            if (currentValue != temp / allScore)
            {
                // Each frame moves the bar by deltaTime*0.5 of the remaining gap. For example,
                // from 1 toward 0.5 with deltaTime 0.016 gives 0.996, so it approaches the target
                // gradually.
                currentValue = Mathf.Lerp(currentValue, temp / allScore, Time.deltaTime*0.5f);
                boss_Solider.value = currentValue;
                //刷新文字
                boss_SliderText.text = temp + "/" + (int)allScore;
            }
           
            yield return new WaitForEndOfFrame();
        }
        //这个条件防止当instance_hp=0时，数字变化不完全，
        if (num != 0)
        {
            boss_Solider.value = num / allScore;            
        }        
    }
   /// <summary>
   /// 排行榜界面
   /// </summary>
   /// <param name="num"></param>
   /// <param name="tran"></param>
    public void OnBtn_AwardClick(int num, Transform tran)
    {
        // The button name has the form ranking_N, so str[1] is the 1-based rank used to index the
        // reward table.
        string[] str = tran.name.Split(new char[1] { '_' });
        BossAwardTitle titleTip = Image_Award.GetComponent<BossAwardTitle>();
        Transform content = titleTip.transform.FindChild("Scroll View/Viewport/Content").transform;
        titleTip.SetBAShow(1, tran);
        // Rows from RankingPlayer pass indexes below 100, so clicks from ranking rows always take
        // this branch.
        if (num < 100)
        {
            // The table key depends on AppDelegate.changeScore: above 0 uses rankkill, otherwise
            // ranknone. A missing key adds no cells.
            if (AppDelegate.changeScore > 0)
            {
                if (DataModelController.GetInstance().GetRankingReward().ContainsKey("rankkill"))
                {
                    string strAward = DataModelController.GetInstance().GetRankingReward()["rankkill"][int.Parse(str[1])].Reward;

                    // Existing award cells are destroyed before refilling, so each click shows
                    // only one reward set.
                    if (content.childCount <= 0)
                    {                                            
                        StartCoroutine(ShowAwardList(strAward, content));                       
                    }
                    else
                    {                       
                        DestoryChild(content);                        
                        StartCoroutine(ShowAwardList(strAward, content));                        
                    }

                }
            }
            else
            {
                if (DataModelController.GetInstance().GetRankingReward().ContainsKey("ranknone"))
                {
                    string strAward = DataModelController.GetInstance().GetRankingReward()["ranknone"][int.Parse(str[1])].Reward;

                    if (content.childCount <= 0)
                    {                        
                        StartCoroutine(ShowAwardList(strAward, content));                        
                    }
                    else
                    {                      
                        DestoryChild(content);                        
                        StartCoroutine(ShowAwardList(strAward, content));                        
                    }

                }
            }
        }
        else
        {
            if (DataModelController.GetInstance().GetRankingReward().ContainsKey("other"))
            {
                string strAward = DataModelController.GetInstance().GetRankingReward()["other"][1].Reward;

                if (content.childCount <= 0)
                {                   
                    StartCoroutine(ShowAwardList(strAward, content));                    
                }
                else
                {                    
                    DestoryChild(content);                    
                    StartCoroutine(ShowAwardList(strAward, content));                    
                }

            }
        }
         
    }

    /// <summary>
    /// 摧毁物体的方法
    /// </summary>
    /// <param name="tran"></param>
    public void DestoryChild(Transform tran)
    {
        // Destroy is deferred, so the children stay in the transform during this loop and are
        // removed after the frame's update.
        foreach (Transform child in tran)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// 排行榜关闭
    /// </summary>
    public void OnBtn_Close()
    {
        // Closing takes two steps. The request always goes out, but the panel is destroyed only
        // when rankingClose is 0. Only the server's close reply assigns it, and that reply then
        // destroys the panel when it is 0.
        NetBitStream outPutstream = new NetBitStream();
        outPutstream.BeginWrite(MSG_CLOSE_BOSS_ACTIVITY);
        NetManager.Send(outPutstream);
        
        if (rankingClose == 0)
        {
            Destroy(gameObject);
        }

    }
    void OnDestroy()
    {
        // Removes the delegate registered in Start, so network messages stop reaching this
        // destroyed panel.
        NetManager.DelMessageDelegate(msgDelegate_Boss);
    }

    /// <summary>
    /// 活动介绍界面
    /// </summary>
    public void OnBtn_tipClick()
    {
        StringBuilder stringAll = new StringBuilder();
        StringBuilder stringName = new StringBuilder();
        string allStr = string.Empty;
        string appendStr = string.Empty;
        panel_tip.SetActive(true);
        
        // The text is built once and cached in text_tip; later clicks only show the panel.
        if (text_tip.text == string.Empty)
        {
            BossTipModelClass tpModel = DataModelController.GetInstance().GetBossClassModelID(1);
            
            // Name and Info are parallel lists separated by '_', and Info needs at least as many
            // parts as Name. Info entry 2 is further split on '|' into lines. For Name A_B_C and
            // Info x_y_p|q, the text is A：x, a blank line, B：y, a blank line, C：, then p and q on
            // their own lines.
            string[] tip_arr = tpModel.Name.Split('_');
            string[] tipInfo_arr = tpModel.Info.Split('_');

            for (int i = 0; i < tip_arr.Length; i++)
            {
                if (i == 2)
                {
                    string[] tipInfoArr = tipInfo_arr[2].Split('|');
                    
                    for (int j = 0; j < tipInfoArr.Length; j++)
                    {                        
                        stringAll.Append(tipInfoArr[j]);
                        stringAll.Append("\n");
                    }
                    allStr = stringAll.ToString();
                    
                    stringName.Append(tip_arr[i]);
                    stringName.Append("：\n");
                    stringName.Append(allStr);
                    appendStr = stringName.ToString();
                }
                else
                {                    
                    stringName.Append(tip_arr[i]);
                    stringName.Append("：");
                    stringName.Append(tipInfo_arr[i]);
                    stringName.Append("\n\n");
                    appendStr = stringName.ToString();
                }
            }
            text_tip.text = appendStr;
        }

    }

    public void OnBtn_tipCloseClick()
    {
        panel_tip.SetActive(false);
    }
    /// <summary>
    /// 排名奖励
    /// </summary>
    public void OnBtn_lastClick()
    {
        BossAwardTitle titleTip = Image_Award.GetComponent<BossAwardTitle>();
        titleTip.SetBAShow(1,Btn_last.transform);
        Transform content = titleTip.transform.FindChild("Scroll View/Viewport/Content").transform;
        // Shows entry 1 of the kill reward table in the award popup, replacing any previous cells.
        if (DataModelController.GetInstance().GetRankingReward().ContainsKey("kill"))
        {
            string strAward = DataModelController.GetInstance().GetRankingReward()["kill"][1].Reward;
            if (content.childCount <= 0)
            {
                StartCoroutine(ShowAwardList(strAward, content));
            }
            else
            {
                DestoryChild(content);
                StartCoroutine(ShowAwardList(strAward, content));
            }
        }
        
    }
    
    /// <summary>
    /// 开始战斗
    /// </summary>
    public void OnBtn_StartClick()
    {
        MainCityClubClass clubInfo = AppDelegate.cityClassMy;
        // Two gates apply: the player's IOffcierID must reach playerGrade from the query reply,
        // and the server time must have passed nextStartTime from the player's ranking row.
        if (clubInfo.IOffcierID >= playerGrade)
        {
            if (GameUtils.GetNowServerTime() >= nextStartTime)
            {
                // Match type 4 and the boss id are left in AppDelegate for the match scene.
                // startNum is raised, and ShowActivityTime reads it to keep the start button
                // hidden.
                AppDelegate.iMatchType = 4;
                AppDelegate.bossModelID = bossID;
                AppDelegate.LoadScene("MatchScene_" + AppDelegate.bossMapCellID, true, false);
                startNum++;
            }
            else
            {
                DialogManager.CreateSingleButtonDialog("冷却时间未到", null, null, "确定", null);
            }
        }
        else {
            DialogManager.CreateSingleButtonDialog("官职未到司马之职，不可参加Boss战。", null, null, "确定", null);
        }
    }
    public void ShowBossPerson()
    {
        // The armature is optional; without it no animation plays.
        if (unityArmature != null)
        {            
            unityArmature.animation.Play("idle", 0);
        }      
    }
    /// <summary>
    /// 排名奖励借口
    /// </summary>
    /// <param name="strAward"></param>
    /// <param name="obj"></param>
    public IEnumerator ShowAwardList(string strAward, Transform obj)
    {
        // Yields once before adding cells, so cells the caller destroyed in the same frame are
        // already gone. The childCount checks in ShowAwardInEff then count only new cells.
        yield return new WaitForSeconds(0);

        if (strAward != string.Empty)
        {
            JsonData itemAward = JsonMapper.ToObject(strAward);
            if (itemAward != null)
            {
                // Reward JSON may hold gold, diamond, item and provisions keys. Each is optional,
                // and they are shown in that order. Gold, diamond and provisions are read as
                // integers.
                if (((IDictionary)itemAward).Contains("gold"))
                {
                    ShowAwardInEff(obj, 1, (int)itemAward["gold"], 0);
                }
                if (((IDictionary)itemAward).Contains("diamond"))
                {
                    ShowAwardInEff(obj, 2, (int)itemAward["diamond"], 0);
                }
                if (((IDictionary)itemAward).Contains("item"))
                {
                    // item is a list of category,modelID,count triples separated by '|'. For
                    // example, 1,M,2 shows equipment M with count 2.
                    string[] itemList = ((string)itemAward["item"]).Split('|');
                    for (int i = 0; i < itemList.Length; i++)
                    {
                        string[] item = itemList[i].Split(',');
                        // Categories map to cell types: 1 to equipment (31), 2 to UpItem (32), 3,
                        // 6, 7 and 8 to tools (33), 9 to a tool with a SubCategory background
                        // (39), and 99 to a unit (399). Any other category adds no cell.
                        switch (int.Parse(item[0]))
                        {
                            case 1:
                                ShowAwardInEff(obj, 31, int.Parse(item[2]), int.Parse(item[1]));
                                break;
                            case 2:
                                ShowAwardInEff(obj, 32, int.Parse(item[2]), int.Parse(item[1]));
                                break;
                            case 3:
                                ShowAwardInEff(obj, 33, int.Parse(item[2]), int.Parse(item[1]));
                                break;
                            case 6:
                                ShowAwardInEff(obj, 33, int.Parse(item[2]), int.Parse(item[1]));
                                break;
                            case 7:
                                ShowAwardInEff(obj, 33, int.Parse(item[2]), int.Parse(item[1]));
                                break;
                            case 8:
                                ShowAwardInEff(obj, 33, int.Parse(item[2]), int.Parse(item[1]));
                                break;
                            case 9:
                                ShowAwardInEff(obj, 39, int.Parse(item[2]), int.Parse(item[1]));
                                break;
                            case 99:
                                ShowAwardInEff(obj, 399, int.Parse(item[2]), int.Parse(item[1]));
                                break;
                        }

                    }
                }
                if (((IDictionary)itemAward).Contains("provisions"))
                {
                    ShowAwardInEff(obj, 4, (int)itemAward["provisions"], 0);
                }
            }
           
        }
    }
    
    private void ShowAwardInEff(Transform tfAwardList, int iType, int iNum, int iModelID)
    {
        // Adds a new award cell under the list, then enables only the sub-panel that matches iType
        // and fills its background and icon.
        Transform tfAward = UIManager.AddChild(tfAwardList, EUIType.Match_EndAwardOne).transform;

        if (iType == 0)
        {
            tfAward.FindChild("ImgAwardAchievement").gameObject.SetActive(true);
        }
        else if (iType == 1)
        {
            tfAward.FindChild("ImgAward").gameObject.SetActive(true);
            UIManager.SetCoinImage(tfAward.FindChild("ImgAward").GetComponent<Image>(), 1, iNum);
        }
        else if (iType == 2)
        {
            tfAward.FindChild("ImgAwardYuanBao").gameObject.SetActive(true);
            UIManager.SetCoinImage(tfAward.FindChild("ImgAwardYuanBao").GetComponent<Image>(), 2, iNum);
        }
        else if (iType == 4)
        {
            tfAward.FindChild("ImgAwardPay").gameObject.SetActive(true);
            UIManager.SetCoinImage(tfAward.FindChild("ImgAwardPay").GetComponent<Image>(), 3, iNum);
        }
        else if (iType == 31)
        {
            tfAward.FindChild("ItemEquipPanel").gameObject.SetActive(true);
            EquipModelClass equipClass = DataModelController.GetInstance().GetEquipModelClassByModelID(iModelID);
            if (equipClass != null)
            {
                // The background sprite name is built from the quality. For example, quality 3
                // gives Equip_03.
                UIManager.SetImage(tfAward.Find("ItemEquipPanel").Find("ImgBg").GetComponent<Image>(), ImgPathName.ChangKu, "Equip_0" + equipClass.Quality);
            }
            Sprite spriteEquip = ResManager.LoadItemIconByCategory(ItemCategories.Equip, iModelID);
            if (spriteEquip != null)
            {
                tfAward.Find("ItemEquipPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = spriteEquip;
            }
        }
        else if (iType == 32)
        {
            tfAward.FindChild("ItemUpPanel").gameObject.SetActive(true);
            UpItemModelClass upItemClass = DataModelController.GetInstance().GetUpItemModelClassByModelID(iModelID);
            if (upItemClass != null)
            {
                UIManager.SetImage(tfAward.Find("ItemUpPanel").Find("ImgBg").GetComponent<Image>(), ImgPathName.ChangKu, "up_0" + upItemClass.Quality);
            }
            Sprite spriteEquip = ResManager.LoadItemIconByCategory(ItemCategories.Item, iModelID);
            if (spriteEquip != null)
            {
                tfAward.Find("ItemUpPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = spriteEquip;
            }
            SoundManager.PlayGetAward(2);
            
            if (AppDelegate.GetUpCardList().Contains(iModelID))
            {
                tfAward.FindChild("ImgAdd").gameObject.SetActive(true);
            }
        }
        else if (iType == 33 || iType == 39)
        {
            AppDelegate.dicMyToolList = null;

            ToolModelClass toolClass = DataModelController.GetInstance().GetToolModelClassByModelID(iModelID);

            Image imgBg = tfAward.FindChild("ItemToolPanel").GetComponent<Image>();
            imgBg.enabled = true;
            // Type 33 picks the background by tool quality. Type 39 picks it by SubCategory 1 to 3
            // and leaves it unchanged for other values.
            if (iType == 33)
            {
                global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "res_0" + toolClass.Quality);
            }
            else if (iType == 39)
            {
                if (toolClass.SubCategory == 1)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_01");
                }
                else if (toolClass.SubCategory == 2)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_02");
                }
                else if (toolClass.SubCategory == 3)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_03");
                }
            }

            tfAward.FindChild("ItemToolPanel").gameObject.SetActive(true);
            Sprite spriteTool = ResManager.LoadItemIconByCategory(ItemCategories.Tool, iModelID);
            if (spriteTool != null)
            {
                tfAward.Find("ItemToolPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = spriteTool;
            }
        }
        else if (iType == 399)
        {
            UnitModelClass unitClass = DataModelController.GetInstance().GetUnitModelClassByModelID(iModelID);
            tfAward.FindChild("ItemDebrisPanel").gameObject.SetActive(true);
            Image imgBg = tfAward.Find("ItemDebrisPanel").Find("ImgBg").GetComponent<Image>();
            if (unitClass != null)
            {
                global::UIManager.GetInstance().SetImage(tfAward.Find("ItemDebrisPanel").Find("ImgIcon").GetComponent<Image>(), ImgPathName.UnitFace, "face_" + unitClass.IconID);
                // Unit SubTypes 1, 3 and 0 select three different backgrounds; other SubTypes keep
                // the default.
                if (unitClass.SubType == 1)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_03");
                }
                else if (unitClass.SubType == 3)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_02");
                }
                else if (unitClass.SubType == 0)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_01");
                }
            }
        }

        tfAward.FindChild("TextAwardNum").GetComponent<Text>().text = string.Empty + iNum;
        tfAward.gameObject.SetActive(true);
        // The handler captures this cell and its type, model id and count, and ClickAward passes
        // them on to the popup.
        tfAward.GetComponent<Button>().onClick.AddListener(() => { ClickAward(tfAward, iType, iModelID, iNum); });
        // childCount includes the cell just added, so the spacing changes as the second and third
        // cells arrive. With one cell, or four or more, the current spacing is kept.
        if (tfAwardList.childCount == 2)
        {
            HorizontalLayoutGroup group2 = tfAwardList.GetComponent<HorizontalLayoutGroup>();
            group2.spacing = 50f;
            group2.padding.left = 30;
        }
        else if (tfAwardList.childCount == 3)
        {
            HorizontalLayoutGroup group2 = tfAwardList.GetComponent<HorizontalLayoutGroup>();
            group2.spacing = 3f;
            group2.padding.left = 0;
        }
    }
    public Transform goAwardTitle;
    /// <summary>
    /// Opens the matching AwardInfoTitle view for the clicked cell. Types 4 and 39 have no branch,
    /// and with no goAwardTitle only the click sound plays.
    /// </summary>
    private void ClickAward(Transform tfAward, int iType, int iModelID, int iNum)
    { 
        SoundManager.PlayerDianJi();
        if (goAwardTitle != null)
        {
            if (iType == 0)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowAchievement(2, iNum, tfAward);
            }
            else if (iType == 1)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowCoinInfo(2, iNum, tfAward);
            }
            else if (iType == 2)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowYuanBaoInfo(2, iNum, tfAward);
            }
            else if (iType == 31)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowEquipInfo(2, iModelID, iNum, tfAward);
            }
            else if (iType == 32)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowUpItemInfo(2, iModelID, iNum, tfAward);
            }
            else if (iType == 33)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowToolInfo(2, iModelID, iNum, tfAward);
            }
            else if (iType == 399)
            {
                goAwardTitle.GetComponent<AwardInfoTitle>().ShowDebrisInfo(2, iModelID, iNum, tfAward);
            }
            
        }
    }
}
