/// <summary>
/// Enumerations shared across the game, several of which double as array indexes: DialogType picks
/// the element of DialogRootController.dialogs, MenuType of MenuRootController.menus and GuideType
/// of GuideExeMessage.guides, so reordering or inserting a member changes which object opens.
/// </summary>
public enum DialogType { BigSpree, ValueSpree, ExchangeInput, NoConnection, BuySuccess, UnlockLevel, EventCenter, NoticeInfo, PopAds, GoldDeficiency, DiamondDeficiency, MissileDeficiency, DynamicProp, DynamicSpree }

public enum MenuType { PLAY, BUTTON_PLAY, WEAPON, MOTOR_UPDATE }

public enum GuideType { START_SELECT_WEAPON, UPDATE_MOTOR }

public enum EventContentType { AddUpCostDiamond }

public enum SpreeCostType { FreeSpree, BuySpree }

/// <summary>
/// CostInfo.UpdateIcon shows icon (int)type - 1, so Gold shows the first icon and None shows none;
/// CostInfo.Cost handles only Gold, Diamond and Yuan, and never calls back for None or Lottery.
/// </summary>
public enum CostType { None, Gold, Diamond, Yuan, Lottery }

public enum WeaponType { Boots, Bat, Chain, Cactus }

public enum LevelType { Classic, Fence, Knockout, Guide, CompetitionClassic, CompetitionFence, MultiplayerClassic, MultiplayerKnockout }

public enum TaskType { NoDamage, Spiral, Roller, Knocked, GetCoin, UseMotor, LimitTime, UseWeapon }

/// <summary>
/// The order is also the index of GameData.propDatas: Shield 3, Missile 6, AddNitrogen 7.
/// </summary>
public enum PropType { Roll, StartSprint, Reserve, Shield, RevivalSprint, Performance, Missile, AddNitrogen }

/// <summary>
/// Reward type ids 0-11 are these members: 0 gold, 1 gems.
/// </summary>
public enum LotteryAwardType { Coin, Diamond, Weapon_Cactus, Weapon_Chain, Weapon_Bat, Missile, Reserve_Doubled, RevivalSprint, Shield, StartSprint, Performance, AddNitrogen }
