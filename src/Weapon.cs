/*
 * Holds the settings of one weapon as public read/write properties, so that XmlSerializer can load
 * a list of them from the weapon XML. Each property simply wraps a private field. WeaponManager
 * looks weapons up by Id.
 */
using System.Xml.Serialization;

public class Weapon
{

    private int id;
    
    /// <summary>
    /// WeaponManager.GetWeaponById matches on this value, and it returns the first match when
    /// values repeat.
    /// </summary>
    public int Id { get { return id; } set { id = value; } }

    //射速
    private int frate;

    /// <summary>
    /// Only this public property is serialized, not the private field behind it.
    /// </summary>
    public int Frate { get { return frate; } set { frate = value; } }

    //攻击辅助加成系数
    private int af;

    public int Af { get { return af; } set { af = value; } }

    //名字
    private string name;
    public string Name { get { return name; } set { name = value; } }

    //伤害倍数
    private float multiple;

    public float Multiple { get { return multiple; } set { multiple = value; } }

    //刷新
    private float reloadTime;

    /// <summary>
    /// The value is a float, unlike the integer counts below.
    /// </summary>
    public float ReloadTime { get { return reloadTime; } set { reloadTime = value; } }

    //一夹子子弹的数量
    private int bulletsPerClip;

    public int BulletsPerClip { get { return bulletsPerClip; } set { bulletsPerClip = value; } }

    //一夹子的价格
    private int clipPrice;

    public int ClipPrice { get { return clipPrice; } set { clipPrice = value; } }

	private int clips;
	/// <summary>
	/// This is kept apart from Bullets and BulletsPerClip in the data.
	/// </summary>
	public int Clips {get { return clips; }set { clips = value; }}
	
    private int bullets;
    public int Bullets { get { return bullets; } set { bullets = value; } }

    private bool active;
	/// <summary>
	/// Active这个字段是表示这个weapon是否已经被购买和装备的枪械的状态。如果为true已经装备，如果为false没装备
	/// </summary>
	/// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
    public bool Active { get { return active; } set { active = value; } }

    private int wpPrice;
	public int WpPrice { get { return wpPrice; } set { wpPrice = value; } }
	
    private int lv;
	public int LV { get { return lv; } set { lv = value; } }
	
    private string spriteName;
	public string SpriteName { get { return spriteName; } set { spriteName = value; } }
	
    private QWPType wpType;
	/// <summary>
	/// The type is QWPType, and the XML must use its member names.
	/// </summary>
	public QWPType WpType { get { return wpType; } set { wpType = value; } }
    
}
