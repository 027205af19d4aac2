-- The localization database (DbUtil.active, LocalizeUtil, Changelog).
-- Every text table has a key column and one column a language (LocalizeUtil.LanguageCode).
-- Rows give the English text in "en"; the other language columns are filled from it at the end,
-- marked with their language code, so a change of language shows.

-- LocalizeUtil.LocalizeText: the key is the text itself, in "cn" (empty: no text of the player's scenes is looked up so).
-- UI_Tips, below, is empty too: the code names it (LocalizeDB), but no job looks a tip up.
CREATE TABLE localization (cn TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
-- LocalizeUtil.GetLocalized(table, language, "KeyText", key): LocalizeDB.Table and the others the code names.
CREATE TABLE UI_Element (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
CREATE TABLE UI_Tips (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
CREATE TABLE Data_Ability (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
CREATE TABLE Data_LevelProfile (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
CREATE TABLE Data_Name (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
CREATE TABLE Data_Equipment (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
CREATE TABLE Data_Portrait (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
-- Campaign names; chapter titles are also looked up by their "chs" text (UI_MenuLevelSelectController).
-- They are written in Simplified Chinese, English and Japanese only: the Traditional Chinese column is empty,
-- so LocalizeUtil shows the Simplified text, and the other languages' columns are empty, so it shows the English.
CREATE TABLE Data_Campaign (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
-- SWSNetworkManager.Localized.
CREATE TABLE Network (KeyText TEXT PRIMARY KEY, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);
-- Changelog: SELECT date, "<language>" FROM changelog ORDER BY date DESC LIMIT offset, 5.
CREATE TABLE changelog (date TEXT NOT NULL, chs TEXT, cht TEXT, en TEXT, de TEXT, jp TEXT, ko TEXT, fr TEXT, it TEXT, ru TEXT, es TEXT, pt TEXT);

INSERT INTO UI_Element (KeyText, en) VALUES
    -- main menu
    ('MainMenu_Start', 'Start'),
    ('MainMenu_Campaign', 'Campaign'),
    ('MainMenu_Sandbox', 'Sandbox'),
    ('MainMenu_Settings', 'Settings'),
    ('MainMenu_Exit', 'Exit'),
    ('MainMenu_Back', 'Back'),
    -- settings
    ('MainMenu_Language', 'Language'),
    ('MainMenu_Option_FullScreen', 'Full screen'),
    ('MainMenu_Option_WindowedBordless', 'Borderless window'),
    ('MainMenu_Option_Windowed', 'Windowed'),
    ('MainMenu_Option_On', 'On'),
    ('MainMenu_Option_Off', 'Off'),
    ('MainMenu_Option_Resolution_Confirm', 'Keep this resolution? ({0})'),
    -- battle panel
    ('BattlePanel_Ability_CoolDown', 'Cooldown'),
    ('BattlePanel_Ability_Second', 's'),
    ('BattlePanel_Ability_ConstructTime', 'Build time'),
    ('BattlePanel_Ability_ConstructTime_NoSemi', 'Build time'),
    ('BattlePanel_Ability_Slow', 'slowed'),
    ('BattlePanel_Ability_Mode', 'Mode:'),
    ('BattlePanel_Ability_Formation', 'Formation'),
    ('BattlePanel_Ability_Autofire', 'Auto fire'),
    ('BattlePanel_Ability_IsOn', 'On'),
    ('BattlePanel_Ability_IsOff', 'Off'),
    ('BattlePanel_Message_GameSpeed', 'Game speed: '),
    ('General_Level', 'Level'),
    ('Possess_Message_AxeMan_CanNot_Aim', 'Cannot aim now'),
    ('PossessCommand_Name_Others', 'Everyone'),
    ('PossessCommand_Order_MoveHere', ', move here!'),
    ('Message_Ban', 'You are banned from the chat.'),
    ('RobotPlayer_TroopConfig_CPU', 'CPU'),
    -- troops
    ('Troop_Attribute_HP', 'HP'),
    ('Troop_Attribute_ATK', 'Attack'),
    ('Troop_Attribute_SPD', 'Speed'),
    ('Troop_DifficultyRate', 'Difficulty: '),
    ('Troop_DifficultyRate_Normal', 'Normal'),
    ('Troop_DifficultyRate_Hard', 'Hard'),
    ('Troop_DifficultyRate_Nightmare', 'Nightmare'),
    ('Troop_Body_Undefine', 'Troop'),
    ('Troop_Body_Shield', 'Shield Bearers'),
    ('Troop_Body_ThrowingAxe', 'Axe Throwers'),
    ('Troop_Body_Bow', 'Archers'),
    ('Troop_Body_CrossBow', 'Crossbowmen'),
    ('Troop_Body_Flail', 'Flail Men'),
    ('Troop_Body_Hunk', 'Brutes'),
    ('Troop_Body_Knight', 'Knights'),
    ('Troop_Body_KnightSpear', 'Lancers'),
    ('Troop_Body_Spear', 'Spearmen'),
    ('Troop_Body_TwoHandedSword', 'Swordsmen'),
    ('Troop_Body_TwoHandedHammer', 'Hammer Men'),
    ('Troop_Body_HorseArcher', 'Horse Archers'),
    ('Troop_Body_Minion', 'Militia'),
    ('Challenge_SquadNumber', 'Squads'),
    -- map editor and sandbox
    ('Editor_Msg_MapData_Confirm_Delete', 'Delete the map {0}?'),
    ('SandBox_Init_MapType_Small', 'Small'),
    ('SandBox_Init_MapType_Medium', 'Medium'),
    ('SandBox_Init_MapType_Large', 'Large'),
    ('SandBox_Init_MapType_Custom', 'Custom'),
    ('SandBox_Init_MapType_Plain', 'Plain'),
    ('SandBox_Init_MapType_Forest', 'Forest'),
    ('Sandbox_Condition_CheckType_Group', 'Group'),
    ('Sandbox_Condition_CheckType_Team', 'Team'),
    ('General_WinLostCondition_ALL_TROOP_DIE', 'All troops defeated'),
    ('General_WinLostCondition_LAST_GROUP_SURVIVE', 'Last group standing'),
    ('General_WinLostCondition_TROOP_EVACUATE', 'Troops evacuated'),
    ('Sandbox_Init_RuleSet_Plain', 'Plain'),
    ('TilesGroup_All', 'All'),
    ('TilesGroup_Ground', 'Ground');

INSERT INTO Data_Name (KeyText, en) VALUES
    ('Team_Name_Prefix', 'Team'),
    ('Player', 'Player'),
    ('CPU1', 'CPU 1'),
    ('CPU2', 'CPU 2'),
    ('CPU3', 'CPU 3'),
    ('CPU4', 'CPU 4'),
    ('Basic', 'Basic'),
    ('Basic troops.', 'Basic troops.');

INSERT INTO Network (KeyText, en) VALUES
    ('ClientState.PeerCreated', 'Ready'),
    ('ClientState.Authenticating', 'Signing in'),
    ('ClientState.Authenticated', 'Signed in'),
    ('ClientState.JoiningLobby', 'Joining the lobby'),
    ('ClientState.JoinedLobby', 'In the lobby'),
    ('ClientState.DisconnectingFromMasterServer', 'Leaving the server'),
    ('ClientState.ConnectingToGameServer', 'Connecting to the game server'),
    ('ClientState.ConnectedToGameServer', 'Connected to the game server'),
    ('ClientState.Joining', 'Joining the room'),
    ('ClientState.Joined', 'In the room'),
    ('ClientState.Leaving', 'Leaving the room'),
    ('ClientState.DisconnectingFromGameServer', 'Leaving the game server'),
    ('ClientState.ConnectingToMasterServer', 'Connecting to the server'),
    ('ClientState.Disconnecting', 'Disconnecting'),
    ('ClientState.Disconnected', 'Disconnected'),
    ('ClientState.ConnectedToMasterServer', 'Connected to the server'),
    ('ClientState.ConnectingToNameServer', 'Looking up the server'),
    ('ClientState.ConnectedToNameServer', 'Server found'),
    ('ClientState.DisconnectingFromNameServer', 'Leaving the name server'),
    ('ClientState.ConnectWithFallbackProtocol', 'Connecting another way'),
    ('MP.CountOfPlayer', 'Players online: {0}'),
    ('MP.DisconnectCause.MaxCcuReached', 'The server is full.'),
    ('MP.RetryAfterSeconds', ' Retrying in {0} s'),
    ('MP.Password.IncorrectPassword', 'Wrong password'),
    ('MP.Player.LeftGame.PopupMsg', '{0} left the game'),
    ('MP.Room.Team', 'Team'),
    ('MP.Room.Observer', 'Observer'),
    ('MP.Room.Ready', 'Ready'),
    ('MP.Room.NotReady', 'Not ready'),
    ('PhotonNetwork.Ping', 'Ping: {0} ms');

INSERT INTO Data_LevelProfile (KeyText, en) VALUES
    ('Level_01_Title', 'Level 1'),
    ('Level_01_Description', 'Take the bridge and hold it.'),
    ('Level_02_Title', 'Level 2'),
    ('Level_02_Description', 'Break through the gate.'),
    ('Level_03_Title', 'Level 3'),
    ('Level_03_Description', 'Take the castle.'),
    ('Level_04_Title', 'Level 4'),
    ('Level_04_Description', 'Meet every kind of troop in the open field, and break the enemy''s gate.'),
    ('NodeMap_01_Title', 'The Road to the Hill Fort'),
    ('NodeMap_01_Description', 'March across the campaign map and take the hill fort.'),
    ('MP_01_Title', 'Field Battle'),
    ('MP_01_Description', 'Two teams meet on an open field.');

INSERT INTO Data_Campaign (KeyText, en) VALUES
    ('Campaign_None', 'Coming soon'),
    ('Campaign_01_Title', 'Campaign 1'),
    ('Campaign_01_Desc', 'The first campaign.'),
    ('Campaign_01_Chapter_1', 'Chapter 1'),
    ('Campaign_02_Title', 'Campaign 2'),
    ('Campaign_02_Chapter_1', 'The March'),
    ('Campaign_02_Desc', 'The second campaign.');

INSERT INTO Data_Equipment (KeyText, en) VALUES
    ('Weapon_Sword_Sword01_Name', 'Sword'),
    ('Weapon_Sword_Sword01_Description', 'A plain one-handed sword.'),
    ('Weapon_Spear_Spear01_Name', 'Spear'),
    ('Weapon_Spear_Spear01_Description', 'A plain long spear.'),
    ('Weapon_Bow_Bow01_Name', 'Bow'),
    ('Weapon_Bow_Bow01_Description', 'A plain short bow.'),
    ('Armor_Helmet_Helmet01_Name', 'Helmet'),
    ('Armor_Helmet_Helmet01_Description', 'A plain iron helmet.'),
    ('Armor_BodyArmor_Armor01_Name', 'Mail Shirt'),
    ('Armor_BodyArmor_Armor01_Description', 'A plain mail shirt.'),
    ('Shield_Shield_Shield01_Name', 'Round Shield'),
    ('Shield_Shield_Shield01_Description', 'A plain wooden shield.'),
    ('Mount_Horse_Horse01_Name', 'Horse'),
    ('Mount_Horse_Horse01_Description', 'A plain riding horse.'),
    ('Accessory_Follower_Flag01_Name', 'Banner'),
    ('Accessory_Follower_Flag01_Description', 'A plain troop banner.'),
    ('SiegeWeapon_Ladder_Ladder01_Name', 'Ladder'),
    ('SiegeWeapon_Ladder_Ladder01_Description', 'A plain siege ladder.'),
    ('Weapon_Sword', 'Sword'),
    ('Weapon_Spear', 'Spear'),
    ('Weapon_Bow', 'Bow'),
    ('Armor_Helmet', 'Helmet'),
    ('Armor_BodyArmor', 'Body armour'),
    ('Shield_Shield', 'Shield'),
    ('Mount_Horse', 'Horse'),
    ('Accessory_Follower', 'Follower'),
    ('SiegeWeapon_Ladder', 'Ladder');

INSERT INTO Data_Portrait (KeyText, en) VALUES
    ('Portrait_Part_Blank', 'None'),
    ('Portrait_Part_Body_Shield', 'Shield bearer'),
    ('Portrait_Part_Body_ThrowingAxe', 'Axe thrower'),
    ('Portrait_Part_Body_Bow', 'Archer'),
    ('Portrait_Part_Body_CrossBow', 'Crossbowman'),
    ('Portrait_Part_Body_Flail', 'Flail man'),
    ('Portrait_Part_Body_Hunk', 'Brute'),
    ('Portrait_Part_Body_Knight', 'Knight'),
    ('Portrait_Part_Body_KnightSpear', 'Lancer'),
    ('Portrait_Part_Body_Spear', 'Spearman'),
    ('Portrait_Part_Body_TwoHandedSword', 'Swordsman'),
    ('Portrait_Part_Body_TwoHandedHammer', 'Hammer man'),
    ('Portrait_Part_Body_HorseArcher', 'Horse archer'),
    ('Portrait_Part_Body_Minion', 'Militiaman');

INSERT INTO Data_Ability (KeyText, en) VALUES
    ('Ability_Ladder_Title', 'Ladder'),
    ('Ability_Ladder_Description', 'Builds a ladder against a wall.'),
    ('Ability_Trap_Title', 'Trap'),
    ('Ability_Trap_Description', 'Builds a trap that holds enemies.'),
    ('Ability_Mine_Title', 'Mine'),
    ('Ability_Mine_Description', 'Buries a mine that explodes under enemies.'),
    ('Ability_Schiltron_Title', 'Schiltron'),
    ('Ability_Schiltron_Description', 'Forms a ring of spears.'),
    ('Ability_CutTree_Title', 'Cut Trees'),
    ('Ability_CutTree_Description', 'Fells the trees in the way.'),
    ('Ability_PushRock_Title', 'Push Rock'),
    ('Ability_PushRock_Description', 'Pushes a rock over; it crushes whoever is below.');

INSERT INTO changelog (date, en) VALUES
    ('2021-01-10', 'First release.'),
    ('2021-02-14', 'Added the campaign map.'),
    ('2021-03-20', 'Added the map editor and sandbox.'),
    ('2021-05-02', 'Added multiplayer rooms and chat.'),
    ('2021-06-18', 'Added equipment and portraits.'),
    ('2021-08-30', 'Added mercenary mode.'),
    ('2021-11-05', 'Fixes to sieges and fire.');

-- The camp: the names the tavern gives new heroes, the abilities it lists, yes and no.
INSERT INTO Data_Name (KeyText, en) VALUES
    ('Hero_RandomName_0', 'Aldric'),
    ('Hero_RandomName_1', 'Berin'),
    ('Hero_RandomName_2', 'Cedric'),
    ('Hero_RandomName_3', 'Dorran'),
    ('Hero_RandomName_4', 'Edwin'),
    ('Hero_RandomName_5', 'Falk'),
    ('Hero_RandomName_6', 'Garrick'),
    ('Hero_RandomName_7', 'Halvard');

INSERT INTO Data_Ability (KeyText, en) VALUES
    ('Ability_ResistKnockDown_Title', 'Steady Feet'),
    ('Ability_ResistKnockDown_Description', 'Soldiers resist being knocked down by {0}.');

-- The hero traits' titles: the tip reads the trait's ID (host/Prefabs/Abilities.Heroes.cs) and "_Title".
INSERT INTO Data_Ability (KeyText, en) VALUES
    ('Trait_UnitHPIncrease_Title', 'Hardy Men'),
    ('Trait_ActiveSkillCDReduction_Title', 'Quick Study'),
    ('Trait_AlwaysFlee_Title', 'Faint Heart'),
    ('Trait_ArcherIncreaseRange_Title', 'Eagle Eye'),
    ('Trait_Architect_Title', 'Architect'),
    ('Trait_AtkIncrease_Title', 'Strong Arms'),
    ('Trait_BuildingBreaker_Title', 'Wall Breaker'),
    ('Trait_Craftman_Title', 'Craftsman'),
    ('Trait_ExtraDogTags_Title', 'Collector'),
    ('Trait_Heal_Title', 'Quick Healer'),
    ('Trait_MoveFaster_Title', 'Swift'),
    ('Trait_NotAffectedByFatigue_Title', 'Tireless'),
    ('Trait_Reckless_Title', 'Reckless'),
    ('Trait_SiegeMachineMaster_Title', 'Siege Master'),
    ('Trait_Solo_Title', 'Lone Wolf'),
    ('Trait_Unyielding_Title', 'Unyielding'),
    ('Trait_WillNotBeKilled_Title', 'Deathless'),
    ('Trait_Leader_Title', 'Leader'),
    ('Trait_LeaderButLoseHPAtk_Title', 'Frail Leader'),
    ('Trait_LeaderPoorHealth_Title', 'Sickly Leader');

-- The battle's abilities: their names and what they do (the numbers are the ability's own).
INSERT INTO Data_Ability (KeyText, en) VALUES
    ('Ability_HealthPack_Title', 'Health Pack'),
    ('Ability_HealthPack_Description', 'Heals every soldier of the troop at once.'),
    ('Ability_Race_Title', 'Race'),
    ('Ability_Race_Description', 'The troop runs faster for {0} s: speed +{1}%.'),
    ('Ability_Toughness_Title', 'Toughness'),
    ('Ability_Toughness_Description', 'Hits do not break the captain''s swings.'),
    ('Ability_Grenade_Title', 'Grenade'),
    ('Ability_Grenade_Description', 'Throws a grenade: {1} damage within {0} m, {3} within {2} m.'),
    ('Ability_Tent_Title', 'Tent'),
    ('Ability_Tent_Description', 'The troop withdraws into a tent and comes out whole.'),
    ('Ability_CancelConstruct_Title', 'Call Off'),
    ('Ability_CancelConstruct_Description', 'Stops building.'),
    ('Ability_DiscardLadder_Title', 'Drop Ladder'),
    ('Ability_DiscardLadder_Description', 'Drops the carried ladder.'),
    ('Ability_GateModeToggle_Title', 'Gate Mode'),
    ('Ability_GateModeToggle_Description', 'Opens the gate for friends by itself, or only by hand.'),
    ('Ability_GateManuallyControl_Title', 'Open/Shut Gate'),
    ('Ability_GateManuallyControl_Description', 'Opens or shuts the gate.'),
    ('Ability_AutoFireToggle_Title', 'Auto Fire'),
    ('Ability_AutoFireToggle_Description', 'Shoots at enemies in range by itself.');

-- The other abilities of the battle: commands, skills, passives and what a hero learns.
INSERT INTO Data_Ability (KeyText, en) VALUES
    ('Ability_Hold_Title', 'Hold'),
    ('Ability_Hold_Description', 'Goes to the point picked and fights only within the ring around it.'),
    ('Ability_Move_Title', 'Move'),
    ('Ability_Move_Description', 'Moves to the cells picked without stopping to fight.'),
    ('Ability_KeepFormation_Title', 'Keep Formation'),
    ('Ability_KeepFormation_Description', 'The troop keeps its formation while it shoots.'),
    ('Ability_FaceEnemy_Title', 'Face the Enemy'),
    ('Ability_FaceEnemy_Description', 'The troop turns to face the enemy.'),
    ('Ability_LockAttackUnit_Title', 'Lock On'),
    ('Ability_LockAttackUnit_Description', 'Attacks only the enemies in the ring picked.'),
    ('Ability_ForceAttackSpecialUnit_Title', 'Attack Target'),
    ('Ability_ForceAttackSpecialUnit_Description', 'Attacks the machine or building picked.'),
    ('Ability_Possess_Title', 'Possess'),
    ('Ability_Possess_Description', 'Takes command of one of the troop''s soldiers.'),
    ('Ability_Ammo_Title', 'Supply Ammo'),
    ('Ability_Ammo_Description', 'Brings stones to the war machine picked.'),
    ('Ability_AmmoCancel_Title', 'Stop Supplying'),
    ('Ability_AmmoCancel_Description', 'Stops bringing stones.'),
    ('Ability_BuildStoneAmmo_Title', 'Stone Ammo'),
    ('Ability_BuildStoneAmmo_Description', 'Makes a chest of stones to bring to a catapult.'),
    ('Ability_GateConstruct_Title', 'Gate'),
    ('Ability_GateConstruct_Description', 'Builds a gate where the troop is sent.'),
    ('Ability_DiscardAmmo_Title', 'Drop Ammo'),
    ('Ability_DiscardAmmo_Description', 'Drops the carried stones.'),
    ('Ability_Artillery_Title', 'Aim'),
    ('Ability_Artillery_Description', 'Aims and fires the war machine by hand.'),
    ('Ability_ForceAttack_Title', 'Fire At'),
    ('Ability_ForceAttack_Description', 'Keeps shooting at the point picked.'),
    ('Ability_ForceAttackRange_Title', 'Fire at Cell'),
    ('Ability_ForceAttackRange_Description', 'Shoots at the cell picked.'),
    ('Ability_SiegeTower_Title', 'Siege Tower'),
    ('Ability_SiegeTower_Description', 'Builds a siege tower; the troop boards it.'),
    ('Ability_SiegeTowerUnload_Title', 'Unload'),
    ('Ability_SiegeTowerUnload_Description', 'Lets the passengers out at the tower''s foot.'),
    ('Ability_SiegeTowerRetractBridge_Title', 'Raise Bridge'),
    ('Ability_SiegeTowerRetractBridge_Description', 'Raises the tower''s bridge.'),
    ('Ability_ArrowVolley_Title', 'Arrow Volley'),
    ('Ability_ArrowVolley_Description', 'Every archer shoots {0} rounds of arrows at the point picked, one each {1} s.'),
    ('Ability_ArcherFireArrow_Title', 'Fire Arrows'),
    ('Ability_ArcherFireArrow_Description', 'Shoots {0} rounds of burning arrows that set the ground alight: damage x{1}.'),
    ('Ability_ArcherFireArrowV2_Title', 'Bursting Fire Arrows'),
    ('Ability_ArcherFireArrowV2_Description', 'Shoots {0} rounds of burning arrows; the ground burns {1} s and bursts: damage x{2}.'),
    ('Ability_FireArrow_Title', 'Fire Bolts'),
    ('Ability_FireArrow_Description', 'Loads {0} burning bolts.'),
    ('Ability_IceArrow_Title', 'Ice Bolts'),
    ('Ability_IceArrow_Description', 'Loads {0} ice bolts: those hit move {1} slower for {2} s.'),
    ('Ability_DamageMultiplierArrow_Title', 'Heavy Bolts'),
    ('Ability_DamageMultiplierArrow_Description', 'Loads {0} heavy bolts: damage x{1}.'),
    ('Ability_FasterReload_Title', 'Faster Reload'),
    ('Ability_FasterReload_Description', 'For {0} rounds the troop reloads {1}% faster.'),
    ('Ability_ReloadEveryNFires_Title', 'Quick Reload'),
    ('Ability_ReloadEveryNFires_Description', 'Reloads only every {0} shots.'),
    ('Ability_ReloadWhileMove_Title', 'Reload on the Move'),
    ('Ability_ReloadWhileMove_Description', 'Reloads while moving.'),
    ('Ability_CriticalAttack_Title', 'Critical Blow'),
    ('Ability_CriticalAttack_Description', '{0}% of blows are critical: damage +{1}.'),
    ('Ability_IncreaseDmgChance_Title', 'Heavy Blows'),
    ('Ability_IncreaseDmgChance_Description', 'Some blows do extra damage.'),
    ('Ability_IncreaseStunDuration_Title', 'Stunning Blows'),
    ('Ability_IncreaseStunDuration_Description', 'Enemies stay stunned {0}% longer.'),
    ('Ability_ImmuneKnockDown_Title', 'Unshakable'),
    ('Ability_ImmuneKnockDown_Description', 'Soldiers are never knocked down.'),
    ('Ability_ResistKnockBack_Title', 'Firm Stance'),
    ('Ability_ResistKnockBack_Description', 'Resists being knocked back by {0}%.'),
    ('Ability_KnockDownIncrease_Title', 'Knock Down'),
    ('Ability_KnockDownIncrease_Description', 'Knock-down chance +{0}.'),
    ('Ability_HeroHPIncrease_Title', 'Tough Hero'),
    ('Ability_HeroHPIncrease_Description', 'Hero HP +{0}.'),
    ('Ability_ShieldBlock_Title', 'Shield Block'),
    ('Ability_ShieldBlock_Description', 'Blocks {0}% of blows with the shield.'),
    ('Ability_ShieldStrikeBack_Title', 'Strike Back'),
    ('Ability_ShieldStrikeBack_Description', 'Strikes back after {0}% of blocks.'),
    ('Ability_BreakShield_Title', 'Shield Breaker'),
    ('Ability_BreakShield_Description', 'Blows break the enemy''s shield.'),
    ('Ability_Defense_Immune2RangeAttack_Title', 'Shield Wall'),
    ('Ability_Defense_Immune2RangeAttack_Description', 'For {0} s arrows do no harm, but the troop walks {1}% slower.'),
    ('Ability_Elixir_Title', 'Elixir'),
    ('Ability_Elixir_Description', 'Gives the troop''s used skills back.'),
    ('Ability_HealthPackThrowingVersion_Title', 'Throw Health Pack'),
    ('Ability_HealthPackThrowingVersion_Description', 'Heals the troop''s soldiers within {0} m of where it lands by {1} HP.'),
    ('Ability_Molotov_Title', 'Fire Bottle'),
    ('Ability_Molotov_Description', 'Sets the ground within {0} m alight for {1} s: {2} damage.'),
    ('Ability_Bomb_Title', 'Bombs'),
    ('Ability_Bomb_Description', 'Soldiers close to an enemy throw a bomb at him.'),
    ('Ability_BombV2_Title', 'Siege Bombs'),
    ('Ability_BombV2_Description', 'Soldiers throw bombs at enemies and buildings.'),
    ('Ability_TroopUnitCount_Title', 'More Soldiers'),
    ('Ability_TroopUnitCount_Description', 'Up to {0} more soldiers.'),
    ('Ability_TroopUnitAttributes_Title', 'Drilled Soldiers'),
    ('Ability_TroopUnitAttributes_Description', 'Soldiers have more HP and attack.'),
    ('Ability_KnightLegionMode_Title', 'Legion'),
    ('Ability_KnightLegionMode_Description', 'Knights ride in a legion, striking whoever they pass.'),
    ('Ability_Charge_Title', 'Charge'),
    ('Ability_Charge_Description', 'Charges from {0} m at {1}x speed, striking those within {2} m: damage x{3}.'),
    ('Ability_JumpSlash_Title', 'Jump Slash'),
    ('Ability_JumpSlash_Description', 'Leaps onto the cell picked and strikes within {0} m: damage x{1}.'),
    ('Ability_TwoHandedHammer_Smash_Title', 'Smash'),
    ('Ability_TwoHandedHammer_Smash_Description', 'For {0} s each blow hits up to {1} enemies within {2} m: damage +{3}. Ready again in {4} s.'),
    ('Ability_ThrowAxe_Title', 'Throw Axes'),
    ('Ability_ThrowAxe_Description', 'Throws up to {0} axes at the enemy picked: damage x{1}. Ready again in {2} s.'),
    ('Ability_PossessKnightAOEAttack_Title', 'Trample'),
    ('Ability_PossessKnightAOEAttack_Description', 'A possessed knight strikes more enemies the faster he rides.'),
    ('Ability_PossessThrowingAxe_Title', 'Heavy Axes'),
    ('Ability_PossessThrowingAxe_Description', 'A possessed soldier''s axes do x{0} damage.'),
    ('Ability_PossessTwoHandedHammerSmash_Title', 'Hammer Smash'),
    ('Ability_PossessTwoHandedHammerSmash_Description', 'A possessed soldier''s hammer smashes all around.'),
    ('Ability_TwohandedSwordPossessAOEAttack_Title', 'Wide Swing'),
    ('Ability_TwohandedSwordPossessAOEAttack_Description', 'A possessed soldier''s swing hits several enemies.');

INSERT INTO Data_Portrait (KeyText, en) VALUES
    ('Portrait_Part_Helmet_Open', 'Open helmet'),
    ('Portrait_Part_Helmet_Closed', 'Closed helmet'),
    ('Portrait_Part_Hair_Short', 'Short hair'),
    ('Portrait_Part_Hair_Long', 'Long hair'),
    ('Portrait_Part_Hair_Braid', 'Braid'),
    ('Portrait_Part_Beard_Full', 'Full beard'),
    ('Portrait_Part_Beard_Goatee', 'Goatee');

INSERT INTO UI_Element (KeyText, en) VALUES
    ('General_Yes', 'Yes'),
    ('General_No', 'No');

-- Multiplayer: the menu entry, the chat's filter, the robot opponents' options.
INSERT INTO UI_Element (KeyText, en) VALUES
    ('MainMenu_Multiplayer', 'Multiplayer'),
    ('Chat_Filter_All', 'All'),
    ('Chat_Filter_Team', 'Team'),
    ('RobotPlayer_Option_Difficulty', 'Difficulty'),
    ('RobotPlayer_Option_Resources', 'Resources'),
    ('RobotPlayer_Easy', 'Easy'),
    ('RobotPlayer_Normal', 'Normal'),
    ('RobotPlayer_Hard', 'Hard'),
    ('RobotPlayer_Low', 'Low'),
    ('RobotPlayer_High', 'High');

-- The map editor's tutorials (UI_TutorialPanel pages and steps).
INSERT INTO UI_Element (KeyText, en) VALUES
    ('Tutorial_Editor_Basic_1', 'Welcome to the map editor. Pick a mode in the mode bar to edit the map.'),
    ('Tutorial_Editor_Basic_2', 'Ctrl+Z undoes an edit and Ctrl+Shift+Z redoes it.'),
    ('Tutorial_Editor_Basic_Done', 'Have fun building!'),
    ('Tutorial_Editor_Terrain_Place', 'Pick a brush and click the map to place a tile.'),
    ('Tutorial_Editor_Terrain_Select', 'Now choose Select and click a rock.'),
    ('Tutorial_Editor_Troop_Select', 'Click a troop on the map to change it.'),
    ('Tutorial_Editor_Troop_Place', 'Click a free cell to place the troop.');

-- The other language columns: the English text marked with the language code.
UPDATE UI_Element SET chs = en || ' [chs]', cht = en || ' [cht]', de = en || ' [de]', jp = en || ' [jp]', ko = en || ' [ko]', fr = en || ' [fr]', it = en || ' [it]', ru = en || ' [ru]', es = en || ' [es]', pt = en || ' [pt]';
UPDATE Data_Ability SET chs = en || ' [chs]', cht = en || ' [cht]', de = en || ' [de]', jp = en || ' [jp]', ko = en || ' [ko]', fr = en || ' [fr]', it = en || ' [it]', ru = en || ' [ru]', es = en || ' [es]', pt = en || ' [pt]';
UPDATE Data_LevelProfile SET chs = en || ' [chs]', cht = en || ' [cht]', de = en || ' [de]', jp = en || ' [jp]', ko = en || ' [ko]', fr = en || ' [fr]', it = en || ' [it]', ru = en || ' [ru]', es = en || ' [es]', pt = en || ' [pt]';
UPDATE Data_Name SET chs = en || ' [chs]', cht = en || ' [cht]', de = en || ' [de]', jp = en || ' [jp]', ko = en || ' [ko]', fr = en || ' [fr]', it = en || ' [it]', ru = en || ' [ru]', es = en || ' [es]', pt = en || ' [pt]';
UPDATE Data_Equipment SET chs = en || ' [chs]', cht = en || ' [cht]', de = en || ' [de]', jp = en || ' [jp]', ko = en || ' [ko]', fr = en || ' [fr]', it = en || ' [it]', ru = en || ' [ru]', es = en || ' [es]', pt = en || ' [pt]';
UPDATE Data_Portrait SET chs = en || ' [chs]', cht = en || ' [cht]', de = en || ' [de]', jp = en || ' [jp]', ko = en || ' [ko]', fr = en || ' [fr]', it = en || ' [it]', ru = en || ' [ru]', es = en || ' [es]', pt = en || ' [pt]';
UPDATE Data_Campaign SET chs = en || ' [chs]', jp = en || ' [jp]';
UPDATE Network SET chs = en || ' [chs]', cht = en || ' [cht]', de = en || ' [de]', jp = en || ' [jp]', ko = en || ' [ko]', fr = en || ' [fr]', it = en || ' [it]', ru = en || ' [ru]', es = en || ' [es]', pt = en || ' [pt]';
UPDATE changelog SET chs = en || ' [chs]', cht = en || ' [cht]', de = en || ' [de]', jp = en || ' [jp]', ko = en || ' [ko]', fr = en || ' [fr]', it = en || ' [it]', ru = en || ' [ru]', es = en || ' [es]', pt = en || ' [pt]';
