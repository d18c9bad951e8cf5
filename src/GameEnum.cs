/// <summary>
/// Game-wide enumerations and callback delegate types: weapons, zombie kinds, character animations
/// and AI states, screen states, game modes, purchasable items, UI states, weapon and prop
/// categories and purchase counts. It closes with generic callback delegates taking zero to three
/// arguments.
/// </summary>
public enum GUNS
{
	AK47 = 0,
	AK47Hero = 1,
	DualKriss = 2,
	Katana = 3,
	KnifeHero = 4,
	M4Hero = 5,
	Mg3 = 6,
	Dmp7a1 = 7,
	M24 = 8,
	Hammer = 9,
	M134 = 10,
	Balrog = 11,
	BOMB = 12,
	NULL = 13,
	spas12ex2 = 14,
}

public enum ZType
{
	Zombie1 = 0,
	Zombie2 = 1,
	Boss = 2,
}

public enum GType
{
	GTAK47 = 0,
	GTM4 = 1,
	GTSNIPER = 2,
	GTKNIFE = 3
}

public enum RoleAnim
{
	IdleAnim = 0,
	WalkAnim = 1,
	RunAnim = 2,
	WalkShootAnim = 3,
	RunShootAnim = 4,
	ShootAnim = 5,
	ReloadAnim = 6,
	DieAnim	 = 7,
	WalkRunAnim = 8,
	WalkRunStopShootAnim = 9,
	HitedAnim = 10,
}

public enum RoleState
{
	Idle = 0,
	Hide = 1,
	RandomWalk = 2,
	ReadyFight = 3,
	Fighting = 4,
	FightingDestroyObj = 5,
	FightingEggObj = 6,
	FindingPlayer = 7,
	FindingDestroyObj = 8,
	FindingEggObj = 9,
	Reload = 10,
	Die = 11,
	Hited = 12
}

public enum ZMB
{
	Zombie = 0,
	MediumBoss = 1,
	Boss = 2,
}

//游戏场景状态
public enum GameState
{
	GAMEPLAY = 0,
	MAP = 1,
	WEAPON = 2,
	EQUIP = 3,
	SHOP2 = 4,
	Attribute = 5,
	QGAMEOVER = 6,
	RECOMMANDEQUIPED = 7,
	SETTING = 8,
	LEVEL = 9,
	MODE = 10,
	QAICOUNTSETTING = 11,
	PAUSE = 12,
	PROGRESS = 13,
	UPGRADEDEFENSE = 14,
	SHOPCOINS = 15,
	LEVELSELECT = 16,
	UPGRADETJ = 17,
	WPTJ = 18,
	NEWGIFT = 19,
	BIGGIFT = 20,
	KEFU = 21,
	EXCHANGE = 22,
	HEAD = 23,
	MAIN = 24,
	AI = 25,
	SET = 26,
	EMAIL = 27,
	SGIN = 28,
	PRESENT = 29,
	COMMUNITY = 30,
	RANK = 31,
	STATISTIC = 32,
	GOLD = 33,
	LUCK = 34,
	SHOP = 35,
	ICONSET = 36,
	COST = 37,
	EMAILINFOR = 38
}

/// <summary>
/// ModeMove casts each carousel index to GameMode, so values 0 to 5 must stay in the same order as
/// its modes list.
/// </summary>
public enum GameMode
{
	ZombieMode = 0,
	CompetitiveMode = 1,
	SniperMode = 2,
	KnifeMode = 3,
	TimeMode = 4,
	EliteMode = 5,
}
public enum PAYITEM
{
	/// <summary>
	/// Members without explicit values are numbered from 0 in declaration order, so b500c is 0 and
	/// biggift is 8.
	/// </summary>
	b500c,
	b825c,
	b1500c,
	b3250c,
	b5250c,
	onemap,
	allmaps,
	newgift,
	biggift
}
public enum UISTATE
{
	MAIN,
	PRE,
	MAP,
	LV,
	AI,
	GOLD,
	LUCK,
	SHOP,
}
public enum QWPType
{
	ALLWP,
	HeavyMachineGun,
	RIFLEWP,
	SHOTGUN,
	SNIPERWP,
	HANDGUN,
	MAINGUN,
	SUBGUN
}
public enum PropsClassify
{
	/// <summary>
	/// Gloves through Radar follow implicitly, so Gloves is 1 and Radar is 6.
	/// </summary>
	ALL = 0,
	Gloves,
	Armor,
	Medical,
	Grenade,
	Decoy,
	Radar
}

/// <summary>
/// Counts handed to Shop.Buy: clips and props come five at a time, a weapon one at a time.
/// </summary>
public enum BUYITEM
{
	WEAPON = 1,
	CLIP = 5
}

public delegate void Callback();

public delegate void CallbackNoRet<T>(T arg1);

/// <summary>
/// Unlike CallbackNoRet, this one-argument delegate returns a value of its argument's type.
/// </summary>
public delegate T Callback<T>(T arg1);

public delegate void Callback<T, U>(T arg1, U arg2);

public delegate void Callback<T,U,V>(T arg1, U arg2, V arg3);
