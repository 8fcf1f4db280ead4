/*
 * On Start, copies GameDataManager's data into the two assigned ScriptableObjects.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public JsonDataGrounp jsonData;
    public StageDataGrounp stageConfig;

    void Start()
    {
        Init();
    }

    public void Init()
    {
        JsonData();
        StageConfig();
    }

    public void JsonData()
    {
        // Assigns the same list object rather than a copy, so later UpdateData calls also show up
        // in the asset.
        jsonData.jsonDataGrounp = GameDataManager.Instance.jsonDataList;
    }

    public void StageConfig()
    {
        stageConfig.stageConfig.Add(GameDataManager.Instance.stageConfig);
    }
}
