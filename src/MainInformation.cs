/*
 * Account-completion panel with two tabs: one binds a phone number, the other sets a user name and
 * password. Each input field is checked when editing ends; the result sets a validity flag, and
 * Judge shows a check or error icon beside the field. The buttons only set IsPhoneGate or
 * IsUserGate and open the gate connection if needed. Update then sends the pending request once
 * NetManager reports the gate connected. Replies arrive through MsgDelegate, registered in Start
 * and removed in OnDestroy, which turns result codes into dialogs and closes the gate connection
 * on success.
 */
using System.Collections;
using UnityEngine;
using System.Text;

using UnityEngine.UI;
using LuaFramework;

public class MainInformation : Base
{
    public Button button_Phone;
    public Button button_User;
    public GameObject gob_Phone;
    public GameObject gob_User;
    public Button button_Verification;
    public Button button_Yes;
    public InputField inputField_User;
    public InputField inputField_PassWord1;
    public InputField inputField_Password2;
    public InputField inputField_Phone;
    public InputField inputField_PhoneWord;
    public InputField inputField_Verification;
    public Text text_Verification;
    /// <summary>
    /// True while the user-name tab is shown; Onclick_Yes branches on it.
    /// </summary>
    private bool IsUser = true;
    /// <summary>
    /// Validity flags set by the OnEndEdit handlers. The button handlers send nothing unless the
    /// flags they need are true.
    /// </summary>
    private bool bUser;
    private bool bPassWord1;
    private bool bPassWord2;
    private bool bPhone;
    private bool bPhoneWord;
    /// <summary>
    /// Set only by a success reply to the verification-code request; it gates the phone submit in
    /// Onclick_Yes.
    /// </summary>
    private bool bVerification;
    /// <summary>
    /// Pending-send flags. A button sets one, and Update sends the request and clears the flag once
    /// the gate is connected, so each click sends at most once.
    /// </summary>
    private bool IsPhoneGate = false;
    private bool IsUserGate = false;
    /// <summary>
    /// Result code of the latest check, shared by JudgeInput, JudgePhone and Password_identical: 1
    /// empty, 2 wrong length, 3 bad character, 4 usable, 5 passwords differ, 6 passwords match.
    /// </summary>
    private int Type_Str;

    private NetworkManager.ReceiveMessageDelegate msgDelegate;

    void Start()
    {
        button_Phone.onClick.AddListener(Onclick_Phone);
        button_User.onClick.AddListener(Onclick_User);
        button_Yes.onClick.AddListener(Onclick_Yes);
        button_Verification.onClick.AddListener(OnClick_Verification);
        inputField_User.onEndEdit.AddListener(OnEndEdit_User);
        inputField_PassWord1.onEndEdit.AddListener(OnEndEdit_PassWord1);
        inputField_Password2.onEndEdit.AddListener(OnEndEdit_PassWord2);
        inputField_Phone.onEndEdit.AddListener(OnEndEdit_Phone);
        inputField_PhoneWord.onEndEdit.AddListener(OnEndEdit_PhoneWord);
        inputField_Verification.onEndEdit.AddListener(OnEndEdit_Verification);
        // The delegate is kept in a field so that OnDestroy removes the same instance that was
        // added.
        msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
    }

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }

  
    void OnEndEdit_User(string str)
    {
        if (JudgeInput(inputField_User) == 4)
        {
            bUser = true;
        }
        else
        {
            bUser = false;
        }
    }

    void OnEndEdit_PassWord1(string str)
    {
        if (JudgeInput(inputField_PassWord1) == 4)
        {
            bPassWord1 = true;
        }
        else
        {
            bPassWord1 = false;
        }
    }

    void OnEndEdit_PassWord2(string str)
    {
        // Password_identical yields 6, not the 4 of JudgeInput, when the repeat matches the first
        // password field.
        if (Password_identical(inputField_Password2) == 6)
        {
            bPassWord2 = true;
        }
        else
        {
            bPassWord2 = false;
        }
    }

    void OnEndEdit_Phone(string str)
    {
        // JudgePhone checks only for 11 characters, not that they are digits.
        if (JudgePhone(inputField_Phone) == 4)
        {
            bPhone = true;
        }
        else
        {
            bPhone = false;
        }
    }


    void OnEndEdit_PhoneWord(string str)
    {
        if (JudgeInput(inputField_PhoneWord) == 4)
        {
            bPhoneWord = true;
        }
        else
        {
            bPhoneWord = false;
        }
    }

    void OnEndEdit_Verification(string str)
    {
    }

    void OnClick_Verification()
    {
        if (bPhone && bPhoneWord)
        {
            // The code request itself is sent from Update once the gate is connected, so the
            // connection opened here is waited for.
            if (!NetManager.bGateConnected)
            {
                NetManager.SendGateConnect();
            }
            IsPhoneGate = true;
            //发送验证码给服务器
        }
    }

    /// <summary>
    /// Switches to the phone tab by toggling each button's Img_bg highlight, then clears the user
    /// tab's fields and both icons beside each.
    /// </summary>
    void Onclick_Phone()
    {
        IsUser = false;
        button_Phone.transform.FindChild("Img_bg").gameObject.SetActive(true);
        button_User.transform.FindChild("Img_bg").gameObject.SetActive(false);
        gob_Phone.SetActive(true);
        gob_User.SetActive(false);

        //清空上一页面的信息
        inputField_User.text = null;
        inputField_User.transform.parent.Find("Image_Wrong").gameObject.SetActive(false);
        inputField_User.transform.parent.Find("Image_Yes").gameObject.SetActive(false);
        inputField_PassWord1.text = null;
        inputField_PassWord1.transform.parent.Find("Image_Wrong").gameObject.SetActive(false);
        inputField_PassWord1.transform.parent.Find("Image_Yes").gameObject.SetActive(false);
        inputField_Password2.text = null;
        inputField_Password2.transform.parent.Find("Image_Wrong").gameObject.SetActive(false);
        inputField_Password2.transform.parent.Find("Image_Yes").gameObject.SetActive(false);
    }

    /// <summary>
    /// Mirror of Onclick_Phone for the user tab. The verification field is cleared too, though it
    /// has no icons.
    /// </summary>
    void Onclick_User()
    {
        IsUser = true;

        button_Phone.transform.FindChild("Img_bg").gameObject.SetActive(false);
        button_User.transform.FindChild("Img_bg").gameObject.SetActive(true);
        gob_Phone.SetActive(false);
        gob_User.SetActive(true);

        //清空上一页面的信息
        inputField_Phone.text = null;
        inputField_Phone.transform.parent.Find("Image_Wrong").gameObject.SetActive(false);
        inputField_Phone.transform.parent.Find("Image_Yes").gameObject.SetActive(false);
        inputField_PhoneWord.text = null;
        inputField_PhoneWord.transform.parent.Find("Image_Wrong").gameObject.SetActive(false);
        inputField_PhoneWord.transform.parent.Find("Image_Yes").gameObject.SetActive(false);
        inputField_Verification.text = null;
    }

    /// <summary>
    /// 发送确定绑定请求
    /// </summary>
    void Onclick_Yes()
    {
        if (!IsUser)
        {
            // When phone and password are valid there are three outcomes: no code prompts for one,
            // a code plus a received verification reply submits, and a code without that reply
            // prompts to request one. An invalid phone or password does nothing.
            if (string.IsNullOrEmpty(inputField_Verification.text) && bPhone && bPhoneWord)
            {
                StartCoroutine(WaitAndPrint(3, "请输入验证码"));
                //验证码为空
            }
            else if (!string.IsNullOrEmpty(inputField_Verification.text) && bPhone && bPhoneWord && bVerification)
            {
                // GetPhoneOK sends straight to the gate. This branch is reached only after a
                // code-request reply has set bVerification.
                GetPhoneOK();
            }
            else if (!string.IsNullOrEmpty(inputField_Verification.text) && bPhone && bPhoneWord && !bVerification)
            {
                StartCoroutine(WaitAndPrint(3, "请获取验证码并输入"));
                //获取验证码
            }
        }
        else
        {
            if (bUser && bPassWord1 && bPassWord2)
            {
                // The user submit is deferred the same way as the code request; Update calls
                // GetUserOK.
                if (!NetManager.bGateConnected)
                {
                    NetManager.SendGateConnect();
                }
                IsUserGate = true;
            }
        }

    }

    IEnumerator WaitAndPrint(float waitTime,string str)
    {
        text_Verification.gameObject.SetActive(true);
        text_Verification.text = str;
        // Shows the hint for waitTime seconds, then hides it.
        yield return new WaitForSeconds(waitTime);
        text_Verification.gameObject.SetActive(false);
    }

    public string GetDevisionID()
    {
        return string.Empty;
    }

    void GetPhoneOK()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.COMPLETION_PHONE);
        // After the COMPLETION_PHONE header, the write order (phone, password, code, device ID,
        // account ID) is the field order of the message.
        bitStream.WriteString(inputField_Phone.text);
        bitStream.WriteString(inputField_PhoneWord.text);
        bitStream.WriteString(inputField_Verification.text);
        bitStream.WriteString(GetDevisionID());
        bitStream.WriteInt(this.AppDelegate.clubClassMy.AccountID);
        NetManager.SendToGate(bitStream);
    }

    void GetUserOK()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.COMPLETION_USER);
        // Same layout as GetPhoneOK, with user name, password and repeated password as the first
        // three fields.
        bitStream.WriteString(inputField_User.text);
        bitStream.WriteString(inputField_PassWord1.text);
        bitStream.WriteString(inputField_Password2.text);
        bitStream.WriteString(GetDevisionID());
        bitStream.WriteInt(this.AppDelegate.clubClassMy.AccountID);
        NetManager.SendToGate(bitStream);
    }



    /// <summary>
    /// 消息处理类
    /// </summary>
    /// <param name="bitStream"></param>
    public void MsgDelegate(NetBitStream bitStream)
    {
        // Every received message passes through here. Each branch matches one message ID and reads
        // its single result byte.
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.LOGIN_GETIDENTIFY)
        {
            // 客户端，消息体
            //byte 发送结果
            byte bType = bitStream.ReadByte();
           // 服务器 -- 客户端，消息体
           // byte 发送结果，0 发送成功,1 手机号不正确，2 手机号无效，3 发送失败，4, 暂缓。

            if (bType == 0)
            {
                // This is the only place bVerification becomes true.
                bVerification = true;
                DialogManager.CreateSingleButtonDialog("发送成功。",null, null, "确定", null);
            }            
            else
            {
                // Index 0 is filled so that bType indexes the array directly; code 0 itself is
                // handled above.
                string[] strs = { "发送成功", "手机号不正确。", "手机号无效。", "发送失败", "暂缓。" };
                DialogManager.CreateSingleButtonDialog(strs[bType],null, null, "确定", null);
            }

            
        }

        // Phone-binding result. The code list below fixes each message's index in strs.
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.COMPLETION_PHONE)
        {
            //服务器 -- 客户端，消息体
            //byte 补全结果，
            //0 手机号信息完善成功，1 手机号吗不正确，2 不是有效的手机号，3 密码不能为空4 密码不符合规则，5 验证码过期，6 验证码输入错误，7 手机号已存在，8 账号信息不存在，9 设备码错误，10 已经补全过信息, 11 参数传递错误。
            byte bType = bitStream.ReadByte();

            if (bType == 0)
            {
                DialogManager.CreateSingleButtonDialog("手机号信息完善成功。",null, null, "确定", null);
                // On success the gate connection is closed with the same call Return uses.
                NetManager.SendCloseGateConnectWithClose(-1, 1);
            }
            else
            {
                string[] strs = { "手机号信息完善成功", "手机号吗不正确", "不是有效的手机号", "密码不能为空", "密码不符合规则", "验证码过期", "验证码输入错误", "手机号已存在", "账号信息不存在", "设备码错误", "已经补全过信息", "参数传递错误" };

                DialogManager.CreateSingleButtonDialog(strs[bType],null, null, "确定", null);
            }
        }



        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.COMPLETION_USER)
        {
            // 服务器 -- 客户端，消息体
            //byte补全结果，
            //0用户名信息完善成功，1用户名已存在，
            //2用户名不能为空
            //3密码不能为空
            //4用户名不符合规则
            //5密码不符合规则，
            //6重复密码不能为空
            //7重复密码不符合规则，
            //8两次密码不同，
            //9账号信息不存在，
            //10设备码错误，
            //11已经补全过信息,
            //12参数传递错误。

            byte bType = bitStream.ReadByte();

            // Success closes the gate connection, as in the phone reply.
            if (bType == 0)
            {
                DialogManager.CreateSingleButtonDialog("用户名信息完善成功。",null, null, "确定", null);
                NetManager.SendCloseGateConnectWithClose(-1, 1);
            }
            else
            {
                // Entries follow the codes listed above, from 0 to 12.
                string[] strs = { "用户名信息完善成功", "用户名已存在", "用户名不能为空", "密码不能为空", "用户名不符合规则", "密码不符合规则", "重复密码不能为空", "重复密码不符合规则", "两次密码不同", "账号信息不存在", "设备码错误", "已经补全过信息", "参数传递错误" };
                DialogManager.CreateSingleButtonDialog(strs[bType],null, null, "确定", null);
            }
        }
    }

    void Update()
    {
        // Polled each frame, because the gate connection may open after the click. The pending
        // send waits here until bGateConnected is true.
        if (NetManager.bGateConnected&&IsPhoneGate)
        {
            NetManager.SendGetPhoneIdentify(inputField_Phone.text);
            IsPhoneGate = false;
        }
        if (NetManager.bGateConnected&&IsUserGate)
        {
            GetUserOK();
            IsUserGate = false;
        }
    }

    /// <summary>
    /// 判定输入框内容
    /// </summary>
    /// <param name="inputField"></param>
    /// <returns></returns>
    public int JudgeInput(InputField inputField)
    {
        string str = inputField.text;
        char[] crTemp = str.ToCharArray();


        if (string.IsNullOrEmpty(str))
        {
            //为空
            Type_Str = 1;
        }
        else if (crTemp.Length < 6)
        {
            //长度不符
            Type_Str = 2;
        }
        else
        {
            Type_Str = 0;
            foreach (var item in crTemp)
            {
                int an = (int)item;
                // Only ASCII digits (48-57) and lowercase letters (97-122) pass. "abc123" gives 4,
                // while "Abc123" gives 3 because 'A' is 65.
                if ((an >= 48 && an <= 57) || (an >= 97 && an <= 122))
                {
                }
                else
                {
                    Type_Str = 3;//只能字母和数字
                }
            }
            if (Type_Str != 3)
            {
                //可用
                Type_Str = 4;
            }
        }
        // Judge updates the icons before the code is returned to the OnEndEdit handler.
        Judge(inputField, Type_Str);
        return Type_Str;
    }

    public int JudgePhone(InputField inputField)
    {
        string str = inputField.text;
        Debug.Log(str + "str");
        char[] crTemp = str.ToCharArray();

        if (string.IsNullOrEmpty(str))
        {
            //为空
            Type_Str = 1;
        }
        else if (crTemp.Length != 11)
        {
            //长度不符
            Type_Str = 2;
        }
        else
        {
            //可用
            Type_Str = 4;
        }
        Judge(inputField, Type_Str);
        return Type_Str;
    }

    /// <summary>
    /// The parameter shadows the Type_Str field. The field's parent must have children named
    /// Image_Wrong and Image_Yes. The label used in messages is the first Text found on the field
    /// or above it, with spaces removed by GetString. Codes outside 1-6 change nothing.
    /// </summary>
    private void Judge(InputField inputField, int Type_Str)
    {
        switch (Type_Str)
        {
            case 1:
                inputField.transform.parent.Find("Image_Wrong").gameObject.SetActive(true);
                inputField.transform.parent.Find("Image_Yes").gameObject.SetActive(false);

                Text text_Wrong = inputField.transform.parent.Find("Image_Wrong").GetComponentInChildren<Text>();
                text_Wrong.text = GetString(inputField.transform.GetComponentInParent<Text>().text) + "不能为空";
                break;
            case 2:
                inputField.transform.parent.Find("Image_Wrong").gameObject.SetActive(true);
                inputField.transform.parent.Find("Image_Yes").gameObject.SetActive(false);

                Text text_Wrong1 = inputField.transform.parent.Find("Image_Wrong").GetComponentInChildren<Text>();
                text_Wrong1.text = GetString(inputField.transform.GetComponentInParent<Text>().text) + "长度不符";
                break;
            case 3:
                inputField.transform.parent.Find("Image_Wrong").gameObject.SetActive(true);
                inputField.transform.parent.Find("Image_Yes").gameObject.SetActive(false);

                Text text_Wrong2 = inputField.transform.parent.Find("Image_Wrong").GetComponentInChildren<Text>();
                // This message has no label prefix.
                text_Wrong2.text = "请用字母+数字";
                break;
            case 4:
                inputField.transform.parent.Find("Image_Wrong").gameObject.SetActive(false);
                inputField.transform.parent.Find("Image_Yes").gameObject.SetActive(true);

                Text text_Wrong3 = inputField.transform.parent.Find("Image_Yes").GetComponentInChildren<Text>();
                text_Wrong3.text = GetString(inputField.transform.GetComponentInParent<Text>().text) + "可用";
                break;
            case 5:
                inputField.transform.parent.Find("Image_Wrong").gameObject.SetActive(true);
                inputField.transform.parent.Find("Image_Yes").gameObject.SetActive(false);

                Text text_Wrong4 = inputField.transform.parent.Find("Image_Wrong").GetComponentInChildren<Text>();
                text_Wrong4.text = GetString(inputField.transform.GetComponentInParent<Text>().text) + "不一致";
                break;
            case 6:
                inputField.transform.parent.Find("Image_Wrong").gameObject.SetActive(false);
                inputField.transform.parent.Find("Image_Yes").gameObject.SetActive(true);

                Text text_Wrong5 = inputField.transform.parent.Find("Image_Yes").GetComponentInChildren<Text>();
                text_Wrong5.text = GetString(inputField.transform.GetComponentInParent<Text>().text) + "一致";
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 判定2次密码输入是否一致
    /// </summary>
    /// <param name="inputField1"></param>
    /// <returns></returns>
    public int Password_identical(InputField inputField1)
    {
        string str = inputField1.text;
        // The repeat is compared with the first password field's current text.
        string str1 = inputField_PassWord1.text;
        char[] crTemp = str.ToCharArray();

        if (string.IsNullOrEmpty(str))
        {
            //为空
            Type_Str = 1;
        }
        else if (crTemp.Length < 6)
        {
            //长度不符
            Type_Str = 2;
        }
        else
        {
            Type_Str = 0;
            foreach (var item in crTemp)
            {
                int an = (int)item;
                if ((an >= 48 && an <= 57) || (an >= 97 && an <= 122))
                {
                }
                else
                {
                    Type_Str = 3;//只能字母和数字
                }
            }

            // A bad character keeps code 3 even when the two texts differ, so the character rule
            // is reported first. "abc12" is rejected for length before any comparison.
            if (str != str1 && Type_Str != 3)
            {
                //密码不一致
                Type_Str = 5;
            }
            else if (str == str1 && Type_Str != 3)
            {
                Type_Str = 6;//密码一致
            }
        }
        Judge(inputField1, Type_Str);
        return Type_Str;
    }

    /// <summary>
    /// 转换字符串，去除空格
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    string GetString(string str)
    {
        StringBuilder sb = new StringBuilder();
        foreach (var item in str)
        {
            // Only the ' ' character is dropped; other whitespace is kept.
            if (item == ' ')
            {
                continue;
            }
            sb.Append(item);
        }
        return sb.ToString();
    }



    public void Return()
    {
        // Closes the gate connection only if it is open, then destroys the panel; OnDestroy then
        // unregisters MsgDelegate.
        if (NetManager.bGateConnected)
        {
            NetManager.SendCloseGateConnectWithClose(-1, 1);
        }
        Destroy(this.gameObject);
    }

}
