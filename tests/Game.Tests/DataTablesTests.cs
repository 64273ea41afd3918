/*
 * Tests for the CSV-backed config tables. They read rows by header name and convert array cells.
 * They check the lookups each manager builds: tower floors, job gift tables, pet chains, soul
 * draws and evolutions, random names, quest and achievement chains, boss lists, guides and award
 * ranges. The last test starts the game under a locale that writes decimals with a comma.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class DataTablesTests : EngineTest
{
    [Fact]
    public void TablesReadByHeaderWithoutTheNotesRowAndConvertArrayCells()
    {
        SingleContent[] rows = CSVHelper.ReadConfigFromCSV("Tower_mobile");
        Assert.Equal(Helper.TOWER_MAX_LAYER, rows.Length);
        Assert.Equal("500", rows[0]["FloorRewardCoin"]);
        Assert.Null(rows[0]["NoSuchColumn"]);
        // Full-width braces and semicolons read as the plain ones.
        Assert.Equal(new[] { 2, 1 }, CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(rows[1]["MonsterIDWave1"])));
        Assert.Equal(new[] { "{Rock;1;0;0;2}", "{Tree;0;1;0;3}" }, CSVHelper.ConvertToArrayData(rows[0]["ObjectColorOffset"]));

        // A table read without a notes row keeps its first line.
        Assert.Equal("Attack", PropertyDescConfigManager.Instance().GetCofig(1).English);

        // A missing table throws an exception whose message names the table.
        System.Exception missing = Assert.Throws<System.Exception>(() => CSVHelper.ReadConfigFromCSV("NoSuchTable"));
        Assert.Contains("NoSuchTable", missing.Message);
    }

    [Fact]
    public void TowerFloorsHoldTheirWavesRewardsAndColours()
    {
        TowerFloorConfig floor = TowerConfig.Instance().GetFloorConfig(1);
        Assert.Equal(2, floor.GetMainMonsterID());
        Assert.Equal(new[] { 5003, 0, 0, 65535, 65530 }, floor.PVERewardItems);
        Assert.Equal(500, floor.PVERewardNums[3]);
        Assert.Equal(new Vector4(0.5f, 0.25f, 0f, 1f), floor.ColorOffset);
        // The Tree entry's scale of 3 matches the last field of "{Tree;0;1;0;3}" in row 0's
        // ObjectColorOffset cell.
        Assert.Equal(3f, floor.ObjColorOffset["Tree (Instance)"].FinalScale);
        Assert.Equal(40, floor.PVP3xCost);

        // The main monster is the last one of the last wave that has monsters.
        Assert.Equal(2, TowerConfig.Instance().GetFloorConfig(2).GetMainMonsterID());
        // The floor numbers run from 1 to TOWER_MAX_LAYER, so one floor past the top gives null.
        Assert.Null(TowerConfig.Instance().GetFloorConfig(Helper.TOWER_MAX_LAYER + 1));
    }

    [Fact]
    public void GiftTablesGiveTheJobsRowsAndTheRowsForEveryJob()
    {
        // Each job's list holds the rows for that job and the rows for every job. For example,
        // archer's reach-level list is 2 and 3.
        Assert.Equal(new uint[] { 2, 3 }, ReachLevelConfigManager.Instance().GetData(E_JOB_TYPE.ARCHER).ConvertAll(c => c.ID).ToArray());
        Assert.Equal(new uint[] { 1, 3 }, ReachFightNumConfigManager.Instance().GetData(E_JOB_TYPE.ARCHER).ConvertAll(c => c.ID).ToArray());
        Assert.Equal(new uint[] { 1, 3 }, ReachTowerConfigManager.Instance().GetData(E_JOB_TYPE.CIKE).ConvertAll(c => c.ID).ToArray());
        List<TotalLoginConfig> login = TotalLoginConfigManager.Instance().GetData(E_JOB_TYPE.WARRIOR);
        Assert.Equal(new uint[] { 2, 3 }, login.ConvertAll(c => c.ID).ToArray());
        Assert.Equal(2u, login[1].TotalDay);
        // A job value with no rows gives null, not an empty list.
        Assert.Null(TotalLoginConfigManager.Instance().GetData(9u));
    }

    [Fact]
    public void PetsChainInTableOrderAndGroupTheirLevels()
    {
        PetConfigManager pets = PetConfigManager.Instance();
        Assert.Equal(101u, pets.GetPetConfig(102).prevId);
        Assert.Equal(3u, pets.MAX_PET_GROUP);
        Assert.Equal(102u, pets.GetPetConfigWithSkillIndex(1, 1).id);
        // Only the first level of each pet chain is listed, so 102, which follows 101, is not
        // included.
        Assert.Equal(new uint[] { 101, 201 }, pets.GetAllPetFirstLevel().ConvertAll(p => p.id).ToArray());
        Assert.Equal(E_PROPERTY.CRI, pets.GetPetConfig(101).attr_type_add_owner);
        Assert.Null(pets.GetPetConfig(5));

        // One draw entry per run of a soul type.
        Assert.Equal(3u, pets.GetPetSoulDrawConfig(0).draw_count);
        Assert.Equal(2u, pets.GetPetSoulDrawConfig(1).soul_type);
        Assert.Equal(302, pets.GetPetSoulCompositeConfig(31).soul_fragment[1]);

        // Evolution rows by group and level; colours scale from 0-255.
        Assert.Equal(4f, pets.getEvolutionConfig(1, 1).hp_base);
        // The colour is stored in 0-255 and read as 0 to 1, so a green of 255 becomes 1.
        Assert.Equal(new Vector4(0f, 1f, 0f, 1f), pets.getEvolutionConfig(1, 1).FlowColor);
        Assert.Equal(new Vector4(1f, 2f, 3f, 4f), pets.getEvolutionConfig(0, 0).Param);

        // A pet takes its stats from its row and its speed from its model's actor config.
        PetProperty property = new PetProperty(pets.GetPetConfig(101), null, null);
        // The HP comes from the pet's own row, and the speed of 6 comes from the actor config of
        // its model.
        Assert.Equal(200f, property.getFinalProperty(E_PROPERTY.MAX_HP));
        Assert.Equal(6f, property.getFinalProperty(E_PROPERTY.SPEED));
        Assert.NotNull(SkillConfigManager.Instance().GetSkillConfig(pets.GetPetConfig(101).attack_id));
    }

    [Fact]
    public void RandomNamesJoinAFirstAndALastNameFromAnyRow()
    {
        HashSet<string> lastNames = new HashSet<string>();
        // A hundred random draws are expected to hit all three last names. A first name outside
        // the three listed fails the test.
        for (int i = 0; i < 100; i++)
        {
            string[] parts = RoleNameConfigManager.Instance().GetMaleNameByRandom().Split('.');
            Assert.Contains(parts[0], new[] { "Bo", "Dag", "Finn" });
            lastNames.Add(parts[1]);
        }
        Assert.Equal(new[] { "Hill", "River", "Stone" }, new SortedSet<string>(lastNames));
        Assert.Contains(".", RoleNameConfigManager.Instance().GetFemaleNameByRandom());
    }

    [Fact]
    public void QuestsAndAchievementsChainFromTheRowWithoutAPredecessor()
    {
        TaskConfig first = TaskConfigManager.Instance().GetFirstTask();
        Assert.Equal(10u, first.ID);
        Assert.Equal(11u, first.PostTaskID);
        Assert.Equal(-1, first.OpenBigWorldID);
        Assert.Equal(ETaskCondType.EMobileTaskCondKillMonster, TaskConfigManager.Instance().GetTaskConfig(11).TaskType);
        Assert.Null(TaskConfigManager.Instance().GetTaskConfig(99));

        AchievementConfigManager achievements = AchievementConfigManager.Instance();
        Assert.Equal(new[] { 3001, 3101, 3201 }, System.Array.ConvertAll(achievements.getGroupedList(), a => a.id));
        Assert.Equal(3001, achievements.getConfig(3002).prevId);
        Assert.Equal(3001, achievements.getConfig(3002).headId);
        Assert.Equal(1, achievements.getHeadIdIndex(3101));
        // Only group heads have an index. 3002 follows 3001, so it gives -1.
        Assert.Equal(-1, achievements.getHeadIdIndex(3002));
    }

    [Fact]
    public void RowsAreFiledByKindAndHiddenRowsLeftOut()
    {
        UnionBossConfigManager bosses = UnionBossConfigManager.Instance();
        Assert.Equal(new[] { 3 }, bosses.UnionBossList.ConvertAll(b => b.ID).ToArray());
        Assert.Equal(new[] { 1, 2 }, bosses.DungeonBossList.ConvertAll(b => b.ID).ToArray());
        Assert.Equal(1, bosses.GetUnionBossCfg(2).PreID);
        Assert.Null(bosses.GetUnionBossCfg(9));

        // The hidden rows of the title table are not in Data, so only 1 and 2 remain.
        Assert.Equal(new[] { 1, 2 }, RoleTitleConfigManager.Instance().Data.ConvertAll(t => t.id).ToArray());

        // Rows of one guide topic add its entries; scales are written in percent.
        PlayGuideConfig guide = System.Array.Find(TSingleton<PlayGuideConfigManager>.Instance().mAllPlayGuides, g => g.ID == 1);
        // The scale is written in percent in the table and read as 0.8.
        Assert.Equal(0.8f, guide.scale);
        Assert.Equal(new[] { 1, 2 }, guide.subConfigs.ConvertAll(c => c.subID).ToArray());
        Assert.Equal(1, guide.subConfigs[0].playguideLinks[0].jumpsystemId);
        Assert.Null(guide.subConfigs[1].playguideLinks[0]);
        // Rate1 is compared to four decimal places because it is a float.
        Assert.Equal(0.2f, TowerBuffConfigManager.Instance().GetTowerBuffConfig(2).Rate1, 4);
    }

    [Fact]
    public void LookupsFindTheRangeTheJobOrTheLevel()
    {
        PVPAwardConfigManager awards = TSingleton<PVPAwardConfigManager>.Instance();
        Assert.Equal(5, awards.GetRankAwardConfig(1, 10).JobAwardNum);
        // Rank 10 falls in the range and rank 11 does not, so the lookup returns null.
        Assert.Null(awards.GetRankAwardConfig(1, 11));
        Assert.Equal(500, awards.GetScoreAwardConfig(1, 1000).CommonAwardNum1);
        Assert.Null(awards.GetScoreAwardConfig(2, 1000));

        // Filter returns false when the text holds a forbidden word and true when it holds none.
        Assert.False(ForbidenWordsConfigManager.Instance().Filter("I am the Admin"));
        Assert.True(ForbidenWordsConfigManager.Instance().Filter("I am a player"));

        Assert.Equal(2, WorldMapConfigManager.Instance().FindWorldMapCfgByLevelID(1002)[0].ID);
        Assert.Equal(3, JobConfigManager.Instance().GetJobIDByJobType(E_JOB_TYPE.ARCHER));
        Assert.Equal(1602, LevelConfigManager.Instance().GetLevelConfigByLevelType(ELevelType.DungeonBoss).ID);

        // Every monster has its basic attack.
        foreach (int id in new[] { 1, 2 })
        {
            Assert.NotNull(SkillConfigManager.Instance().GetSkillConfig(MonsterConfigManager.Instance().GetMonsterConfigFromCSV(id).Skills[0]));
        }
    }

    // A device whose locale writes decimals with a comma (French) reads the tables' decimal points
    // all the same: the game starts into the town and the tower shows the player's floors.
    [Fact]
    public void ACommaLocaleDeviceStartsAndOpensTheTower()
    {
        CultureInfo locale = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            EnterTown(30);
            Tap(View<MainUI>(), "ActivityBtn");
            Tap(View<ActivityUI>(), "TowerBtn");
            Feed(new GCGetSelfTowerInfoRes());
            GCGetTowerInfoRes page = new GCGetTowerInfoRes();
            // Floors 1 to 7 go into the first seven occupant slots, so the first label is expected
            // to read "1".
            for (uint i = 0; i < 7; i++)
            {
                page.occupantInfo[i].floor = i + 1;
            }
            Feed(page);
            Assert.Equal("1", View<TowerUI>().Find("Floors").GetComponentInChildren<UIVisitor>().labels[0].text);
            Assert.Empty(m_Exceptions);
        }
        finally
        {
            // The culture is process-wide, so it is restored even when the test fails.
            CultureInfo.CurrentCulture = locale;
        }
    }
}
