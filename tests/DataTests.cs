/*
 * Checks that GameDataManager parses stage files and the stage config from JSON text, that
 * GameTool writes data to a file and reads it back, and that Test hands the manager's parsed data
 * to its asset objects. GameDataManager.Instance is shared by every test, so checks are made
 * relative to what it already holds.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class DataTests
{
    const string StageFile = "{\"stage\":[{\"stageId\":2,\"stageName\":\"s\",\"section\":[{\"sectionId\":7,\"answer\":\"a\",\"isHint\":true}]}]}";
    const string StageConfig = "{\"stageNum\":3,\"stage\":[{\"stageId\":1,\"EnStagePath\":\"en/1\",\"sectionNum\":12}]}";

    [Fact]
    public void StageFilesAndTheStageConfigAreParsedAndEmptyTextGivesZero()
    {
        GameDataManager data = GameDataManager.Instance;
        // Earlier tests may already have added stage files, so the new one is looked up at index
        // before.
        int before = data.jsonDataList.Count;

        Assert.Equal(1, data.UpdateData(StageFile));
        Assert.Equal(1, data.UpdateStageNum(StageConfig));
        // Empty and null text return 0 and add nothing, which is why the list grows by exactly
        // one.
        Assert.Equal(0, data.UpdateData(""));
        Assert.Equal(0, data.UpdateStageNum(null));

        SectionData section = data.jsonDataList[before].stage[0].section[0];
        Assert.Equal(new object[] { 7, "a", true }, new object[] { section.sectionId, section.answer, section.isHint });
        Assert.Equal(before + 1, data.jsonDataList.Count);
        Assert.Equal(3, data.stageConfig.stageNum);
        Assert.Equal("en/1", data.stageConfig.stage[0].EnStagePath);
    }

    [Fact]
    public void SavedDataReadsBack()
    {
        string path = Path.GetTempFileName();
        StageConfigData config = JsonUtility.FromJson<StageConfigData>(StageConfig);

        GameTool.Save(path, config);
        StageConfigData back = GameTool.GetData<StageConfigData>(path);
        File.Delete(path);

        // The data classes have no equality of their own, so they are compared through their JSON
        // form.
        Assert.Equal(JsonUtility.ToJson(config), JsonUtility.ToJson(back));
        Assert.Equal(12, back.stage[0].sectionNum);
    }

    [Fact]
    public void TestCopiesTheStageFilesAndConfigIntoItsAssets()
    {
        Scene.Reset();
        // The config is loaded first so the Test component has one to take.
        GameDataManager.Instance.UpdateStageNum(StageConfig);
        Test test = new GameObject("Test").AddComponent<Test>();
        test.jsonData = ScriptableObject.CreateInstance<JsonDataGrounp>();
        test.stageConfig = ScriptableObject.CreateInstance<StageDataGrounp>();
        test.stageConfig.stageConfig = new List<StageConfigData>();
        // Frame(0) runs Test's startup; Assert.Same shows it shares the manager's list and config
        // objects instead of copying their contents.
        Host.Frame(0);

        Assert.Same(GameDataManager.Instance.jsonDataList, test.jsonData.jsonDataGrounp);
        Assert.Same(GameDataManager.Instance.stageConfig, Assert.Single(test.stageConfig.stageConfig));
    }
}
