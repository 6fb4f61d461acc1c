/*
 * Shared enumerations for the game: UI pages and items, messages, network events, options,
 * resources, quests, units and weapons. Most rely on implicit values, so a member's number comes
 * from its position, and inserting or moving one renumbers every member after it. Several reserve
 * a None or Empty sentinel, either at 0 or at -1 so that the first real member gets 0. Page,
 * ReferenceType and UIItemType restart numbering at explicit values in steps of a hundred, forming
 * blocks that can each grow without shifting the others.
 */
using System;

namespace CyreLor
{
	/// <summary>
	/// With no None member, an unset field of this type holds Video, which is 0.
	/// </summary>
	public enum AdType
	{
		Video,
		Interstitial,
	}

	public enum AssetBundleType
	{
		PickUps,
		Weapons,
		WeaponsTextures,
	}

	/// <summary>
	/// Holds only None, so 0 is the only named value and any other number cast to this type has no
	/// name.
	/// </summary>
	public enum AudioSourceType
	{
		None,
	}

	public enum BuffInteractorType
	{
		None,
		Speed,
	}

	/// <summary>
	/// Names are not key codes: values come from position, so F8 is 2 and F11 is 5.
	/// </summary>
	public enum ButtonKey
	{
		None,
		Cursor,
		F8,
		F9,
		F10,
		F11,
	}

	public enum ButtonMode
	{
		Down,
		Up,
	}

	public enum ColliderType
	{
		None,
	}

	public enum CustomizeType
	{
		None,
	}

	public enum DevelopmentInfoType
	{
		Version,
		CPUInfo,
		GPUInfo,
		FPS,
		Ping,
	}

	public enum DraggableObjectType
	{
		None,
		Unit,
	}

	/// <summary>
	/// Values follow declaration order, Linear 0 through OutBounce 5, so an unset field holds
	/// Linear.
	/// </summary>
	public enum Ease
	{
		Linear,
		InQuad,
		OutQuad,
		InOutQuad,
		OutCubic,
		OutBounce,
	}

	public enum EffectTarget
	{
		None,
		PickUp,
	}

	public enum GardenMode
	{
		None,
	}

	/// <summary>
	/// Messages between senders and subscribers. Append new members at the end.
	/// </summary>
	public enum Message
	{
		/// <summary>
		/// Values run from None 0 and Choose 1 to WeaponUsed 33. Members are alphabetical now, but
		/// inserting, say, Abort before Choose would move Choose to 2 and every later member up by
		/// one.
		/// </summary>
		None,
		Choose,
		Connected,
		CreateRoom,
		DailyNotification,
		DestroyObjectReceive,
		DestroyObjectRequest,
		Disconnect,
		Disconnected,
		EffectRequest,
		HeroChase,
		IncomeCollected,
		ItemDropped,
		ItemShopBuy,
		JoinRoom,
		LevelLoaded,
		LoadLevelRequest,
		LocalClick,
		NetMessageReceive,
		NextSeason,
		PickedUp,
		PlayerButtonState,
		ProfileLoaded,
		RankUp,
		RequestPage,
		RestoreTransactions,
		ServerClick,
		SetPage,
		ShopNotification,
		ToBattle,
		ToHangar,
		ToHarvest,
		ToMatchMaker,
		WeaponUsed,
	}

	/// <summary>
	/// Simple is 0 and so is what an unset field holds.
	/// </summary>
	public enum MessageMode
	{
		Simple,
		Queued
	}

	/// <summary>
	/// Request is 0, so an unset message type reads as a request.
	/// </summary>
	public enum MessageType
	{
		Request,
		Answer,
		Simple
	}

	public enum Method
	{
		None,
		Awake,
		Start,
	}

	public enum ModelPointType
	{
		ThirdPerson,
		FirstPerson,
		Shop
	}

	public enum ModelTarget
	{
		None,
		Base,
		Control
	}

	public enum ModelType
	{
		None,
		Unit,
		Weapon,
		Item
	}

	public enum ModuleSlot
	{
		None,
		Cage,
		Muzzle,
		Butt,
		Zevier,
		Bolt,
	}

	/// <summary>
	/// Backed by byte, so every value must fit in 0 to 255 and a value takes one byte; now None is
	/// 0 and Timer is 15.
	/// </summary>
	public enum NetEvent : byte
	{
		None,
		DestroyObject,
		Damage,
		FracturedExplosion,
		GamePhase,
		PlayerLoaded,
		PlayersLoaded,
		PlayerDead,
		EndBattle,
		PlayerInstatiated,
		StartBattle,
		PrepareToStartBattle,
		Effect,
		Respawn,
		PlayerExit,
		Timer,
	};

	public enum ObjectGroup
	{
		None,
		Recruit,
		Permanent,
		Kill,
		Victory,
	}

	public enum ObstructionSolver
	{
		Wait,
		AdjustPlacement,
	}

	/// <summary>
	/// Numbering starts at 1 with no zero member, so the default value 0 names none of Usual, Ads
	/// or Gems.
	/// </summary>
	public enum OfflineEarningGettingType {
		Usual = 1,
		Ads = 2,
		Gems = 3
	}

	public enum OptionElement
	{
		Dropdown,
		Slider,
		Toggle,
		Textbox,
		TextField,
	}

	/// <summary>
	/// Because None is -1, Language is 0 and MouseSensitivity 14; an unset field holds Language,
	/// not None.
	/// </summary>
	public enum OptionType
	{
		None = -1,
		Language,
		Subtitles,
		SpeechSound,
		MusicSound,
		CommonSound,
		BattleSound,
		Resolution,
		Quality,
		Gamma,
		Contrast,
		Brightness,
		About,
		FullScreen,
		InterfaceSound,
		MouseSensitivity,
	}

	/// <summary>
	/// Because Empty is -1, Game is 0 and is what an unset field holds.
	/// </summary>
	public enum OptionsGroupType
	{
		Empty = -1,
		Game,
		Sound,
		Video,
		About,
		Controls,
	}

	/// <summary>
	/// Values are explicit and grouped in blocks starting at 1, 101, 201, 301, 401, 501, 601 and
	/// 701, with 3, 602 and 603 unused. Daily (21) is declared after Language (22), so
	/// Enum.GetValues, which sorts by value, lists Daily first.
	/// </summary>
	public enum Page
	{
		None = 0,
		Login = 1,
		Base = 2,
		GameMode = 4,
		Loading = 5,
		Battle = 6,
		Result = 7,
		Settings = 8,
		ExitMenu = 9,
		ApplyExit = 10,
		Respawn = 11,
		Equipment = 12,
		CloakRoom = 13,
		PreLoading = 14,
		Inventory = 15,
		GlobalMap = 16,
		PrivatePolicy = 17,
		ServerData = 18,
		BattleInfo = 19,
		Instagram = 20,
		Language = 22,
		Daily = 21,
		Main = 101,
		Shop = 102,
		Achievements = 103,
		Career = 104,
		RandomBonus = 105,
		GemShop = 106,
		CurrencyExchange = 107,
		NewResearch = 108,
		Roulette = 109,
		Congratulation = 110,
		Tournament = 111,
		LevelUp = 112,
		Boost = 113,
		Upgrade = 114,
		LoadingScreen = 115,
		SpeedBoost = 116,
		OfflineEarning = 117,
		BonusInfo = 118,
		UnitFreeUpgrade = 119,
		UnitFreeUpgradeWow = 120,
		TycoonBooster = 121,
		BoostShop = 122,
		Quests = 123,
		RateUs = 124,
		VIP = 125,
		GetADSFree = 126,
		EditUserName = 127,
		CongratulatePrice = 128,
		CongratulationBoost = 129,
		CongratulationFeature = 130,
		CongratulationReward = 131,
		CongratulationRoulette = 132,
		CongratulationTop = 133,
		WeaponsShop = 201,
		Workers = 301,
		PR = 302,
		Orders = 303,
		Store = 304,
		Suppliers = 305,
		Order = 306,
		TimeInformer = 401,
		PickPlant = 501,
		Crops = 502,
		Market = 503,
		SunResult = 504,
		Tasks = 505,
		SeedsInfo = 506,
		BonusCloud = 507,
		BonusSun = 508,
		Silo = 509,
		SiloCollect = 510,
		LootBoxesInfo = 511,
		Stat = 512,
		Harvest = 513,
		NextSeason = 514,
		NextSeasonBonus = 515,
		Sun = 516,
		IdleResult = 517,
		Plant = 518,
		SiloReceived = 519,
		PurchaseConfirm = 520,
		SkinOffer = 601,
		Seasons = 604,
		NewSeason = 605,
		SpecialOfferSeason = 606,
		ComboInfo = 607,
		NewThing = 608,
		NewTop = 609,
		BattleContinue = 610,
		DailyBonus = 611,
		NewIsland = 612,
		ChestOpen = 613,
		AdsError = 614,
		SkinUnlocked = 701,
		NoAds = 702,
	}

	/// <summary>
	/// PingPong is 0 and so is what an unset field holds.
	/// </summary>
	public enum PatrolMode
	{
		PingPong,
		Cycle,
		OneWay,
		Random,
	}

	public enum PlantCountMode
	{
		None,
	}

	public enum PlatformType
	{
		None,
		Standalone,
		WebGL,
		Mobile,
	}

	public enum QuestSection {
		DailyQuests,
		Achievements
	}

	/// <summary>
	/// Ordered Started 0, Completed 1, Collected 2; an unset state reads as Started.
	/// </summary>
	public enum QuestState
	{
		Started,
		Completed,
		Collected
	}

	public enum RandomBonusType {
		Earning,
		GoldBox
	}

	public enum RRUType
	{
		Addition,
		Multiplication,
	}

	/// <summary>
	/// The first block runs None 0 to Effects 23, then Units restarts at 101 and runs to
	/// BonusGrades 114; later blocks begin at 201, 301, 501, 601 and 701. C# allows duplicate enum
	/// values, so if a block grew past the next start, for example 78 more members after Effects,
	/// the last would silently share 101 with Units.
	/// </summary>
	public enum ReferenceType {
		None,
		Resources,
		Department,
		Workplace,
		Room,
		Prices,
		Requirement,
		Strings,
		Scenes,
		Settings,
		Tops,
		Members,
		Purchases,
		TutorialSteps,
		Tutorials,
		Features,
		Bools,
		Floats,
		Longs,
		Rewards,
		RewardsCounter,
		RewardsPlace,
		Selectable,
		Effects,
		Units = 101,
		Slots,
		Ranks,
		LevelSettings,
		PermatentBonuses,
		TimeBonuses,
		RandomBonuses,
		Actions,
		TimeWarps,
		LootBox,
		Spawns,
		Quests,
		QuestsGrades,
		BonusGrades,
		Weapons = 201,
		Cubes = 301,
		Plants = 501,
		Farm,
		Silos,
		Seasons = 601,
		Towers,
		Cards = 701,
		CardSlots,
	}

	/// <summary>
	/// Only AdvancedValuta is set to 1; Gems follows as 2 and MainValuta as 3.
	/// </summary>
	public enum ResourceType
	{
		None = 0,
		AdvancedValuta = 1,
		Gems,
		MainValuta
	}

	public enum ResultContext
	{
		None,
		CalculatedResult,
		PlayerDead,
		TabPressed,
	}

	/// <summary>
	/// Darkblue is set to 5 and Green to 7, so 4 and 6 name no color; Aqua to Brown take 0 to 3 and
	/// Grey to Yellow take 8 to 21.
	/// </summary>
	public enum RichColor
	{
		Aqua,
		Black,
		Blue,
		Brown,
		Darkblue = 5,
		Green = 7,
		Grey,
		Lightblue,
		Lime,
		Magenta,
		Maroon,
		Navy,
		Olive,
		Orange,
		Purple,
		Red,
		Silver,
		Teal,
		White,
		Yellow
	}

	public enum RotateMode {
		Fast,
		FastBeyond360,
		WorldAxisAdd,
		LocalAxisAdd
	}

	/// <summary>
	/// Every value is explicit, so reordering members keeps each number.
	/// </summary>
	public enum Rules
	{
		None = 0,
		BattleRoyale = 1,
		Deathmatch = 2,
		TeamDeathmatch = 3
	}

	/// <summary>
	/// Implicit values run from None 0 to Version 20; reordering would change the number behind
	/// every later key.
	/// </summary>
	public enum SaveKey
	{
		None,
		Login,
		Unit,
		Weapon,
		Password,
		Battles,
		Victories,
		RememberPassword,
		Credits,
		Experience,
		ItemShop,
		Status,
		ItemOption,
		OptionValue,
		PrimaryWeapon,
		SecondaryWeapon,
		IsFirstLoading,
		Slots,
		Slot,
		Skin,
		Version
	}

	public enum SeedsImageAnimation
	{
		None,
		Bouncing,
		BouncingLR1,
		BouncingLR2,
		BouncingRnd,
		BouncingRndDelayed,
		BouncingRndSwing,
		BouncingRndSynchro,
		CrazyChild,
		Dodge,
		DodgeJump,
		DodgeJump1,
		DodgeSwing,
		Jerk,
		JerkRnd,
		JumpBounceJSwing,
		JumpBounceSwing,
		Jumping,
		JumpingRndDelayed,
		RunRndDelayed,
		SwingDoubleJump,
		Swinging,
		SwingingRnd,
		SwingingRndSynchro,
		Walk2,
		Walk2Bounce,
	}

	/// <summary>
	/// Values come from position, not from the number in the name: C1 is 1, C6 is 5 and C10022 is
	/// 24.
	/// </summary>
	public enum SeedsImageDensity
	{
		None,
		C1,
		C2,
		C3,
		C4,
		C6,
		C7,
		C9,
		C17,
		C24,
		C31,
		C61,
		C63,
		C66,
		C92,
		C121,
		C131,
		C641,
		C1002,
		C1003,
		C1004,
		C1005,
		C1006,
		C1040,
		C10022,
	}

	public enum SettingName
	{
		None,
		Count,
		Earning,
		Mass,
		Speed,
		Weight,
	}

	public enum ShellType {
		None,
		Missile,
		Grenade,
		Bullet,
		PhysicsGrenade
	}

	public enum SoundContinuousType {
		None
	}

	public enum SoundMixer {
		None,
		UI,
		Engine,
		Effect,
		Hit,
		Explosion,
		Shot,
		Music
	}

	public enum SpawnMode {
		SamePosition,
		SpawnPoint
	}

	/// <summary>
	/// Declared in rising order, so values go from Idle 0 to Sprint 3.
	/// </summary>
	public enum SpeedState
	{
		Idle,
		Walk,
		Run,
		Sprint,
	}

	public enum StaticType
	{
		None,
		AdsFacebook,
		AdsIronSource,
		AdsManager,
		AdsUnity,
		AIDispatcher,
		Amplitude,
		Analitycs,
		AssetBundlesLoader,
		CameraSwitcher,
		CollidersContainer,
		Connector,
		Coroutines,
		CrashableContainer,
		CursorController,
		DevelopmentInfo,
		DOTween,
		DragAndDropController,
		Entities,
		EventsQueue,
		Input,
		JsonParcer,
		Localization,
		MainCamera,
		NetEventsDispatcher,
		NotificationsUnity,
		PickUpStorage,
		Profile,
		ProfileCommon,
		RankSystem,
		RemoteSettings,
		RespawnController,
		SceneManager,
		Server,
		Sounds,
		SummaryInfo,
		TweenAnimation,
		TweenContainer,
		UI,
		UnitsLoader,
		WeaponStorage,
		References,
		ItemsFactory,
		ResourcesLoader,
		InApp,
	}

	/// <summary>
	/// Because None is -1, Damage is 0 and Deaths 13; an unset field holds Damage, not None.
	/// </summary>
	public enum StatisticParameter
	{
		None = -1,
		Damage,
		Time,
		Distance,
		Weapon,
		Shots,
		Hits,
		Frags,
		Accuracy,
		Credits,
		Experience,
		Battles,
		Victories,
		Respawns,
		Deaths,
	}

	public enum TextParameter
	{
		Color,
		Size,
		Style
	}

	/// <summary>
	/// Because None is -1, Weapon is 0 and is what an unset field holds.
	/// </summary>
	public enum TipType
	{
		None = -1,
		Weapon,
		Map,
		Ability,
		Shop
	}

	public enum TweenMode {
		PingPong,
		OneWay
	}

	public enum TweenParameter
	{
		Scale,
		Rotation,
		Position,
		EulerAngles,
	}

	/// <summary>
	/// None is -1, then ItemBattleChat 0 to InteractiveTimer 10; ItemShopEquipment jumps to 12,
	/// leaving 11 unused, and its block runs to ItemSkin 24. Later blocks start at 101, 201, 301,
	/// 401, 501 and 601. An unset field holds ItemBattleChat.
	/// </summary>
	public enum UIItemType
	{
		None = -1,
		ItemBattleChat,
		ItemResult,
		ItemTeamPlayer,
		ItemDamageContext,
		ItemUnit,
		ItemShop,
		ItemSetting,
		ItemOption,
		ItemOptionElement,
		ItemTip,
		InteractiveTimer,
		ItemShopEquipment = 12,
		ItemShopBattle,
		ItemStackElement,
		ItemWindowSelectItem,
		ItemLoginContext,
		ItemFrag,
		ItemMap,
		ItemButtonContext,
		ItemCustomizationSlot,
		ItemQuest,
		ItemWeaponBattle,
		ItemWaiting,
		ItemSkin,
		ItemBoostIcon = 101,
		ItemResource,
		ItemSpecButton,
		ItemExperience,
		ItemShopUnit,
		ItemShopOthers,
		ItemCharacterView,
		ItemSpawn,
		ItemSlot,
		ItemSlotsRow,
		ItemUnitSpawn,
		ItemEquipmentIcon,
		ItemParameterView,
		ItemAwardIcon,
		ItemPriceView,
		ItemLevelUpAward,
		ItemWay,
		ItemRandomBonus,
		ItemQuestView,
		ItemBoostShop,
		ItemSpecialGift,
		ItemRequirement,
		ItemSpin,
		ItemShopTycoon,
		ItemPriceVerticalView,
		ItemShopBoost,
		ItemHeader,
		ItemTop,
		ItemShopGem,
		ItemParamView,
		ItemBannerVerticalView,
		ItemPriceQuestView,
		ItemPriceTycoonView,
		ItemPriceViewUnit,
		ItemPriceViewConverter,
		ItemPriceViewExchange,
		ItemPriceViewGem,
		ItemPriceViewEarningPink,
		ItemPriceViewEarningGreen,
		ItemRewardPlace,
		ItemLevelReward,
		ItemRewardQuest,
		ItemWeaponShop = 201,
		ItemCube = 301,
		ItemOfferView,
		ItemRankView,
		ItemObject,
		ItemSkinInformer,
		ItemTopRating,
		ItemContextPlayer,
		ItemBattleTopRating,
		ItemTimeBonus = 401,
		ItemNearBonus,
		ItemLevelSkin = 501,
		ItemLevelSkinInfo,
		ItemSkinOffer,
		ItemDailyBonus,
		ItemPlant = 601,
		ItemPickPlant,
		ItemPopup,
		ItemCropsLevel,
		ItemSilo
	}

	/// <summary>
	/// Every value is explicit, 0 to 6, so each action keeps its number if members move.
	/// </summary>
	public enum UnitAction {
		Moved = 0,
		Merged = 1,
		Bought = 2,
		BoughtFast = 3,
		Generated = 4,
		Removed = 5,
		GeneratedGold = 6
	}

	public enum UnitBoxType
	{
		Usual,
		Shop,
		Gold,
	}

	public enum UnitControlType
	{
		None,
		Local,
		Remote,
		AI,
	}

	/// <summary>
	/// Hidden is 0, so an unset unit state reads as Hidden.
	/// </summary>
	public enum UnitState
	{
		Hidden,
		Normal,
		Busy
	}

	/// <summary>
	/// None is set to 0, so Credits is 1 and Money 5.
	/// </summary>
	public enum ValutaName
	{
		None = 0,
		Credits,
		Expa,
		Gold,
		Point,
		Money,
	}

	public enum WaypointType
	{
		None,
		Finish,
		Start,
	}

	public enum WeaponChangingType {
		None,
		Drop,
		Stack,
		Button,
		Rank,
	}

	public enum WeaponClass
	{
		None,
		AssaultRifle,
		MachineGun,
		Rifle,
		RocketLauncher,
		Shotgun,
		SniperRifle,
		Grenade,
		Turret,
		HandGun,
		Melee,
	}

	/// <summary>
	/// Pistol is 0 and so is what an unset field holds.
	/// </summary>
	public enum WeaponName
	{
		Pistol,
		Rifle,
		Shotgun,
	}

	/// <summary>
	/// Empty (6) is a real member between Grenade and Helmet, separate from None (0).
	/// </summary>
	public enum WeaponSlot
	{
		None,
		Primary,
		Secondary,
		Consumable,
		Turret,
		Grenade,
		Empty,
		Helmet,
		Bags,
		Vest,
		Jacket,
		Gloves,
		Glasses,
		Neck,
		Boots,
		Pants,
	}

	/// <summary>
	/// With no None member, Melee is 0 and is what an unset field holds.
	/// </summary>
	public enum WeaponType
	{
		Melee,
		Ray,
		Shell,
		Grenader,
		Spawner,
	}

	public enum WindowType
	{
		None,
		Settings,
		Menu,
		Indicators,
		Result,
		Main
	}
}
