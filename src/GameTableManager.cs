/*
 * Loads every game table under its eTable key and exposes shortcut getters for single fields of
 * resource, option item and common rows. load reads all tables in order and only then sets
 * isLoaded. loadTableForEditor loads just the fish, chest and resource tables, and only on its
 * first call. The private generic load casts the enum key to int for the base loader.
 */
using System;
using NLib;

public class GameTableManager : TableManager<GameTableManager>
{
	bool m_isLoaded;
	public bool isLoaded
	{
		get{ return m_isLoaded; }
	}

	protected override void load ()
	{
		load<StringTable>(eTable.String, "Table/StringTable");
		load<FishTable>(eTable.Fish, "Table/FishTable");
		load<MapTable>(eTable.Map, "Table/MapTable");
		load<OptionItemTable>(eTable.OptionItem, "Table/OptionItemTable");
		load<BoatTable>(eTable.Boat, "Table/BoatTable");
		load<ResourceTable>(eTable.Resource, "Table/ResourceTable");
		load<CommonTable>(eTable.Common, "Table/CommonTable");
		load<ChestTable>(eTable.Chest, "Table/ChestTable");
		load<CrewTable>(eTable.Crew, "Table/CrewTable");
		load<QuestTable>(eTable.Quest, "Table/QuestTable");
		load<AdsIdTable>(eTable.AdsId, "Table/AdsIdTable");
		load<AdsSystemTable>(eTable.AdsSystem, "Table/AdsSystemTable");
		load<InAppTable>(eTable.InApp, "Table/InAppTable");
		load<ShopTable>(eTable.Shop, "Table/ShopTable");
		load<RewardTable>(eTable.Reward, "Table/RewardTable");
		load<RewardPackageTable>(eTable.RewardPackage, "Table/RewardPackageTable");
		load<RodTable>(eTable.Rod, "Table/RodTable");
		load<ReelTable>(eTable.Reel, "Table/ReelTable");
		load<FishLineTable>(eTable.FishLine, "Table/FishLineTable");
		load<AquariumTable>(eTable.Aquarium, "Table/AquariumTable");
		load<AquariumSlotTable>(eTable.AquariumSlot, "Table/AquariumSlotTable");
		load<AchievementsTable>(eTable.Achievements, "Table/AchievementsTable");
		load<DailyReserveTable>(eTable.DailyReserve, "Table/DailyReserveTable");
		load<TutorialTable>(eTable.Tutorial, "Table/TutorialTable");
		// isLoaded turns true only after every load call above has returned.
		m_isLoaded = true;
	}

	bool m_isTableForEditorLoaded;
	public void loadTableForEditor()
	{
		if(m_isTableForEditorLoaded == true)
			return;
		// The flag is set before loading, so a later call returns at once even if one of these
		// loads throws.
		m_isTableForEditorLoaded = true;
		load<FishTable>(eTable.Fish, "Table/FishTable");
		load<ChestTable>(eTable.Chest, "Table/ChestTable");
		load<ResourceTable>(eTable.Resource, "Table/ResourceTable");
	}

	void load<T>(eTable key, string filename) where T : ITable, new()
	{
		// Each table goes to the base loader with its int key, its file name and the same two
		// fixed string arguments.
		base.load<T>((int)key, filename, "TABLE_KEY_PLACEHOLDER", "TABLE_IV_PLACEHOLDER");
	}

	//ResourceTable
	public string getResourceFullPath(int resourceId)
	{
		return getRow<ResourceRow>((int)eTable.Resource, resourceId).fullPath;
	}
	public string getResourceFileName(int resourceId)
	{
		// fullPath on the row joins this file name with the row's path.
		return getRow<ResourceRow>((int)eTable.Resource, resourceId).fileName;
	}

	//OptionItemTable
	public eAbilityType getOptionItemType(int tableId)
	{
		return getRow<OptionItemRow>((int)eTable.OptionItem, tableId).eAbilityType;
	}

	// common
	public int getCommonIntValue(eCommon id)
	{
		// Common rows are keyed by the eCommon value cast to int, so each enum value must equal
		// the id of its row.
		return getRow<CommonRow>((int)eTable.Common, (int)id).intValue;
	}
	public float getCommonFloatValue(eCommon id)
	{
		return getRow<CommonRow>((int)eTable.Common, (int)id).floatVlaue;
	}
	public string getCommonStringValue(eCommon id)
	{
		return getRow<CommonRow>((int)eTable.Common, (int)id).stringValue;
	}
}
