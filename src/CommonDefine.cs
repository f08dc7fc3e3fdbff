/// <summary>
/// Shared constants: audio clip names, numbered enums for activity difficulty, unlock kind and
/// activity level type, and a parameterless delegate that returns bool.
/// </summary>
public struct AudioNames
{
	public const string GAME_VICTORY = "battle_win";
	public const string GAME_LOSE = "battle_lose";
	
	public const string FALL = "_drop";
	public const string ATTACK = "_attack_01";
	public const string DIE = "_death";
	
	public const string TOWER_FIRE = "tower_fire_02_with_fall";
	public const string TOWER_BULLET_HIT = "tower_hit_01";
	
	public const string COIN_BEROB = "steal_coins_01";
	public const string CRYSTAL_BEROB = "steal_crystal_01";
	
	public const string BUILDING_DESTORY = "building_destroyed_01";
	
	public const string MISSILE_DROP = "apple_drop";
	public const string MISSILE_EXPLODE = "apple_bomb";

}
public enum ActivityDifficult
{
	AD_PuTong = 1,
	/// <summary>
	/// Later members continue from 1, so AD_JingYing is 2 and AD_MoWang is 5.
	/// </summary>
	AD_JingYing,
	AD_ErMeng,
	AD_DiYu,
	AD_MoWang,
};

public enum ActivityUnlock
{
	AU_ActivityStar = 1,
	/// <summary>
	/// Takes the value 2, following AU_ActivityStar = 1.
	/// </summary>
	AU_LevelId
};

public enum ActivityLevelType
{
	ALT_JinZhan = 70000,
	ALT_YuanCheng = 71000,
	ALT_FangYu = 72000
};
public delegate bool BoolDelegate();
