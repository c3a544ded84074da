/*
 * Flags for a hold's kind, also reachable as BaseState; None, Normal and NORMAL are all zero, and
 * each other kind owns one bit from 1 << 1 up.
 */
global using BaseState = BaseHoldState;

[System.Flags]
public enum BaseHoldState
{
	None = 0,
	Normal = 0,
	Empty = 1 << 1,
	NotUsed = 1 << 2,
	Passage = 1 << 3,
	Fixture = 1 << 4,
	Entrance = 1 << 5,
	BombEntrance = 1 << 6,
	BaramEntrance = 1 << 7,
	MisteryEntrance = 1 << 8,
	ChameleonEntrance = 1 << 9,
	WormholeEntrance = 1 << 10,
	/// <summary>
	/// Test (state &amp; EntranceFilter) != 0 to see whether any of the six entrance bits is set.
	/// </summary>
	EntranceFilter = Entrance | BombEntrance | BaramEntrance | MisteryEntrance | ChameleonEntrance | WormholeEntrance,
	Exit = 1 << 11,
	CakeExit = 1 << 12,
	WormholeExit = 1 << 13,
	ExitFilter = Exit | CakeExit | WormholeExit,
	/// <summary>
	/// CombEC is 32 | 4096 = 4128; each Comb value holds one entrance bit and one exit bit.
	/// </summary>
	CombEC = Entrance | CakeExit,
	CombEW = Entrance | WormholeExit,
	CombBC = BombEntrance | CakeExit,
	CombBW = BombEntrance | WormholeExit,
	CombRC = BaramEntrance | CakeExit,
	CombRW = BaramEntrance | WormholeExit,
	CombMC = MisteryEntrance | CakeExit,
	CombMW = MisteryEntrance | WormholeExit,
	CombCC = ChameleonEntrance | CakeExit,
	CombCW = ChameleonEntrance | WormholeExit,
	CombWC = WormholeEntrance | CakeExit,
	CombWW = WormholeEntrance | WormholeExit,
	NORMAL = Normal
}
