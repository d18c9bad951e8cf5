/*
 * Collects the Chinese UI text shown by menus, messages and the leaderboard. Texts containing $
 * are templates that callers fill with string.Replace: for example, needKill takes an enemy count,
 * tjUpgradeTo a level and unlockSuccessGunAndEquiped a weapon name. The const entries are fixed at
 * compile time, while the static ones are fields that can change at run time.
 */
using UnityEngine;

public class GameStringR {
	
	public const string unlock="解锁";
	public const string equip="装备";
	public const string equiped="已装备";
	/// <summary>
	/// Starts with a line break, so when appended to a label it shows on the next line.
	/// </summary>
	public const string buy="\r\n购买";
	
	public const string equipPage="武器";
	public const string mapPage="地图";
	public const string levelPage="关卡";
	public const string rankPage="排行";
	public const string tjPage="统计";
	
	public const string CompetitiveModeDesc = "自由射杀，消灭凶悍绑匪";
	public const string ZombieModeModeDesc = "保护水晶，消灭凶恶僵尸";
	public const string EliteModeDesc = "超越自我挑战极限，消灭绑匪和僵尸";
	public const string SniperModeDesc = "拿起狙击武器，消灭彪悍匪徒";
	public const string KnifeModeDesc = "挥刀匕首，近身刺杀敌人";
	public const string TimeModeDesc = "限定时间内，尽量射杀敌人";
	
	public const string CompetitiveMode = "对战模式";
	public const string ZombieMode = "僵尸模式";
	public const string EliteMode = "挑战模式";
	public const string SniperMode = "狙击模式";
	public const string KnifeMode = "刀战模式";
	public const string TimeMode = "限时模式";
	public const string OnlyUseSniper = "\"狙击模式\" 只能准备狙击武器.";
	public const string OnlyUseKnife = "\"刀战模式\" 只能装备刀类武器.";
	public const string payFail = "支付失败";
	
	public const string mainGun = "主武器";
	public const string subGun = "副武器";
	
	public const string wu="无";
	
	public static string gCooling="手雷正在冷却中...";
	public static string eCooling="诱饵弹正在冷却中...";
	/// <summary>
	/// The $ takes the total enemy count, so 14 gives 保护水晶, 击杀14僵尸.
	/// </summary>
	public static string needKill="保护水晶, 击杀$僵尸.";
	

	public static string buySuccess="购买成功, 花费 $ 金币.";
	public static string noCoins="没有足够金币.";
	
	public static string upgradeLv="升级到 LV $";//武器-升级
	public static string upgradeSuccess="成功升级到 $ LV.";//武器-升级
	/// <summary>
	/// Has two slots: $ for the level and the letter c for the coin amount. The template contains
	/// no other c, so replacing that letter fills only the amount.
	/// </summary>
	public static string upgradeLevelNeedCoins="升级到 $ LV, 需要 c 金币";//武器-升级
	public static string LvMax="LV 已满级";//武器-升级
	public static string QTY = "数量:";//解锁武器界面
	
	public static string unlockMapSuccess="成功解锁 $ 场景";
	public static string unlockAllMaps="成功解锁所有场景";

	public static string getCoins="获得 $ 金币";
	public static string unlockGunSuccess="成功解锁 $ 武器";
	public static string invalidCode="无效兑换码";
	
	public static string curDefense="防御力 LV:$";
	public static string upgradeToDefense="建议:升级防御力到 $ LV.";
	public static string unlockSuccessGunAndEquiped="成功解锁 $, 并已装备";
	
	//排行榜
	public static string fCoins="金币";
	public static string fLevel="等级";
	public static string fWin="赢";
	public static string maxKills="杀敌最多";//杀敌最多, 狙击模式杀敌最多
	public static string fPass="等级";
	
	/// <summary>
	/// Uses $ for the number of stages and % for the scene name.
	/// </summary>
	public static string unlockDescStr="\"僵尸模式\" 通过 $ 关, 自动解锁 \"%\" 场景";

	public static string getGift1Success="成功领取新手礼包,道具已赠送,将助君一臂之力";
	public static string getGift2Success="成功领取特惠礼包,星际重炮已装备,道具已赠送,将助君一臂之力";
	public static string getGift3Success="成功领取豪华礼包,火麒麟,雷神M4,MG3,致命双刺已解锁,将助君一臂之力";

	public static string receiveCoins="成功获得$金币";

	public static string noBullets = "已没有弹夹, 点击红色图标购买";

	public static string noBombs = "已没有手雷, 点击红色图标购买";

	public static string cantBuyBullet="武器还未解锁无法购买弹夹";

	public static string maxedLevel = "LV已满级, 无需升级";
	
	public static string pinputName="请输入用户名";

	public static string yuan="元";
	public static string coins="金币";
	
	public static string task1 = "击杀僵尸:$";
	public static string task2 = "击杀中等僵尸:$";
	public static string task3 = "击杀终极BOSS:$";
	
	public static string tjUpgradeTo = "建议:升级防御力到 $ LV";
	
	public static string selectedMap = "当前选择场景:";
	
	/// <summary>
	/// Eight labels read by position, so an index must be 0 to 7. Some labels repeat at
	/// neighbouring positions.
	/// </summary>
	public static string[] scorePropertyArray = new string[]{"等级","关卡","获胜次数","获胜次数","获胜次数","杀敌最多","杀敌最多","防御力"};
}
