using UnityEngine;
using LitJson;
/// <summary>
/// One guild skill row. The string fields are null, not empty, until SetValue runs.
/// </summary>
public class UnionSkillClass {

    public  UnionSkillClass() { }

	private  int _id;//int，  1,   技能的唯一ID
	private  string _name;//string，*攻击大师,   技能	的名称
	private  string _intro;//string,  须攻击类事件贡献值宫里增加攻击力5%1017毫秒,   技能的介绍,描述
	private  int _category;//int，  1,   技能类型，1	宫里类，,2外治类
	private  float _addeffect1;//int， 3,    别对宫里生效，每级增加生效对象属性的百分比，就是配置的值
	private  string _addeffect2;//string，	-1-50,    别对外治类副本生效，每级增加的属性的值，，最多配置10级
	private  int _costtime;//int，	320,   捐献技能消耗的时间，服务器的当前时间秒
	private  int _costmoney;//int， 1460,   捐献技能消耗的银钱数
	private  int _lvlmax;//int，5,   技能等级的最大值
	private  int _openalllvl;//int,	5,   扫专门开放那个关卡的技能
	private  int _rank;//int，	5,   扫表专用，按排行榜排序
    #region get
    /// <summary>
   /// int，  1,   技能的唯一ID
   /// </summary>
    public int ID { get { return _id; } }
   /// <summary>
   /// string，*攻击大师,   技能	的名称
   /// </summary>
   public string Name { get { return _name; } }
   /// <summary>
   /// string,  须攻击类事件贡献值宫里增加攻击力5%1017毫秒,   技能的介绍,描述
   /// </summary>
   public string Intro { get {return _intro;} }
   /// <summary>
   /// int，  1,   技能类型，1	宫里类，,2外治类
   /// </summary>
   public int Category { get {return _category;} }
   /// <summary>
    /// int， 3,    别对宫里生效，每级增加生效对象属性的百分比，就是配置的值
    /// </summary>
   public float Addeffect1 { get {return _addeffect1;} }
   /// <summary>
   /// string，	-1-50,    别对外治类副本生效，每级增加的属性的值，，最多配置10级
   /// </summary>
   public string Addeffect2 { get {return _addeffect2;} }
   /// <summary>
   /// int，	320,   捐献技能消耗的时间，服务器的当前时间秒
   /// </summary>
   public int Costtime { get { return _costtime; } }
   /// <summary>
   /// int， 1460,   捐献技能消耗的银钱数
   /// </summary>
   public int Costmoney { get { return _costmoney; } }
   /// <summary>
   /// int,5,   技能等级的最大值
   /// </summary>
   public int Lvlmax { get { return _lvlmax; } }
   /// <summary>
    /// int,	5,   扫专门开放那个关卡的技能
   /// </summary>
   public int Openalllvl { get { return _openalllvl; } }
   /// <summary>
   /// int，	5,   扫表专用，按排行榜排序
   /// </summary>
   public int Rank { get { return _rank; } }
   #endregion
   
   public void SetValue(JsonData data){ 
    	 _id =  (int)data["unionskillId"];
	     _name = (string)data["unionskillname"];
	     _intro = (string)data["unionskillintro"];
	     _category = (int)data["unionskillcategory"];
	     // The effect is stored as a JSON string and parsed with the invariant culture's decimal
	     // separator.
	     _addeffect1 =float.Parse((string)(data["unionskilladdeffect1"]), System.Globalization.CultureInfo.InvariantCulture);
         // A null value becomes "0". The per-level values are left as a raw string for callers to
         // parse.
         if (data["unionskilladdeffect2"] == null)
         {
             _addeffect2 = "0";
         }
         else
         {
             _addeffect2 = (string)(data["unionskilladdeffect2"]);
         }
	     _costtime = (int)data["unionskillcosttime"];
	     _costmoney = (int)data["unionskillcostmoney"];
	     _lvlmax = (int)data["unionskilllvlmax"];
	     // These two keys lack the unionskill prefix used by the other columns.
	     _openalllvl = (int)data["openalllvl"];
	     _rank = (int)data["rank"];
    }
}
