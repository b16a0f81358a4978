/*
 * Serializable enums: the bonus kinds, and the two item types.
 */
namespace Dominance
{
	[System.Serializable]
	public enum Bonus { FullHeal, ExtraShot, SuperTeam, Shield, GemCap, ClearBlocks, HackAll, StunAll, PanicAll, DecayAll }

	[System.Serializable]
	public enum ItemType { Normal, Offensive }
}
