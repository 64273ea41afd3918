using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataTablesTests : EngineTest
{
    [Fact]
    public void TablesReadByHeaderWithoutTheNotesRowAndConvertArrayCells()
    {
        SingleContent[] rows = CSVHelper.ReadConfigFromCSV("Tower_mobile");
        Assert.Equal(2, rows.Length);
        Assert.Equal("500", rows[0]["FloorRewardCoin"]);
        Assert.Null(rows[0]["NoSuchColumn"]);
        // Full-width braces and semicolons read as the plain ones.
        Assert.Equal(new[] { 201, 202 }, CSVHelper.ArrayDataConvertToInt(CSVHelper.ConvertToArrayData(rows[1]["MonsterIDWave1"])));
        Assert.Equal(new[] { "{Rock;1;0;0;2}", "{Tree;0;1;0;3}" }, CSVHelper.ConvertToArrayData(rows[0]["ObjectColorOffset"]));

        // A table read without a notes row keeps its first line.
        Assert.Equal("Attack", PropertyDescConfigManager.Instance().GetCofig(1).English);

        System.Exception missing = Assert.Throws<System.Exception>(() => CSVHelper.ReadConfigFromCSV("NoSuchTable"));
        Assert.Contains("NoSuchTable", missing.Message);
    }

    [Fact]
    public void TowerFloorsHoldTheirWavesRewardsAndColours()
    {
        TowerFloorConfig floor = TowerConfig.Instance().GetFloorConfig(1);
        Assert.Equal(102, floor.GetMainMonsterID());
        Assert.Equal(new[] { 3001, 0, 0, 65535, 65530 }, floor.PVERewardItems);
        Assert.Equal(500, floor.PVERewardNums[3]);
        Assert.Equal(new Vector4(0.5f, 0.25f, 0f, 1f), floor.ColorOffset);
        Assert.Equal(3f, floor.ObjColorOffset["Tree (Instance)"].FinalScale);
        Assert.Equal(40, floor.PVP3xCost);

        Assert.Equal(203, TowerConfig.Instance().GetFloorConfig(2).GetMainMonsterID());
        Assert.Null(TowerConfig.Instance().GetFloorConfig(9));
    }

    [Fact]
    public void GiftTablesGiveTheJobsRowsAndTheRowsForEveryJob()
    {
        Assert.Equal(new uint[] { 2, 3 }, ReachLevelConfigManager.Instance().GetData(E_JOB_TYPE.ARCHER).ConvertAll(c => c.ID).ToArray());
        Assert.Equal(new uint[] { 1, 3 }, ReachFightNumConfigManager.Instance().GetData(E_JOB_TYPE.ARCHER).ConvertAll(c => c.ID).ToArray());
        Assert.Equal(new uint[] { 1, 3 }, ReachTowerConfigManager.Instance().GetData(E_JOB_TYPE.CIKE).ConvertAll(c => c.ID).ToArray());
        List<TotalLoginConfig> login = TotalLoginConfigManager.Instance().GetData(E_JOB_TYPE.WARRIOR);
        Assert.Equal(new uint[] { 2, 3 }, login.ConvertAll(c => c.ID).ToArray());
        Assert.Equal(2u, login[1].TotalDay);
        Assert.Null(TotalLoginConfigManager.Instance().GetData(9u));
    }

    [Fact]
    public void PetsChainInTableOrderAndGroupTheirLevels()
    {
        PetConfigManager pets = PetConfigManager.Instance();
        Assert.Equal(101u, pets.GetPetConfig(102).prevId);
        Assert.Equal(3u, pets.MAX_PET_GROUP);
        Assert.Equal(102u, pets.GetPetConfigWithSkillIndex(1, 1).id);
        Assert.Equal(new uint[] { 101, 201 }, pets.GetAllPetFirstLevel().ConvertAll(p => p.id).ToArray());
        Assert.Equal(E_PROPERTY.CRI, pets.GetPetConfig(101).attr_type_add_owner);
        Assert.Null(pets.GetPetConfig(5));

        // One draw entry per run of a soul type.
        Assert.Equal(3u, pets.GetPetSoulDrawConfig(0).draw_count);
        Assert.Equal(2u, pets.GetPetSoulDrawConfig(1).soul_type);
        Assert.Equal(302, pets.GetPetSoulCompositeConfig(31).soul_fragment[1]);

        // Evolution rows by group and level; colours scale from 0-255.
        Assert.Equal(4f, pets.getEvolutionConfig(1, 1).hp_base);
        Assert.Equal(new Vector4(0f, 1f, 0f, 1f), pets.getEvolutionConfig(1, 1).FlowColor);
        Assert.Equal(new Vector4(1f, 2f, 3f, 4f), pets.getEvolutionConfig(0, 0).Param);
    }

    [Fact]
    public void RandomNamesJoinAFirstAndALastNameFromAnyRow()
    {
        HashSet<string> lastNames = new HashSet<string>();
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
    public void QuestsStartAtTheOneWithoutAPredecessor()
    {
        TaskConfig first = TaskConfigManager.Instance().GetFirstTask();
        Assert.Equal(10u, first.ID);
        Assert.Equal(11u, first.PostTaskID);
        Assert.Equal(-1, first.OpenBigWorldID);
        Assert.Equal(ETaskCondType.EMobileTaskCondKillMonster, TaskConfigManager.Instance().GetTaskConfig(11).TaskType);
        Assert.Null(TaskConfigManager.Instance().GetTaskConfig(99));
    }
}
