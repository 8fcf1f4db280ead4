/*
 * Lazily created plain singleton that parses JSON text with JsonUtility. UpdateData appends each
 * parsed JsonData to jsonDataList, while UpdateStageNum replaces stageConfig. Both return 0 and
 * change nothing for null or empty input, and return 1 after parsing.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameDataManager
{

    private static GameDataManager m_instance;

    public static GameDataManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameDataManager();
            }
            return m_instance;
        }
    }

    [SerializeField]
    public List<JsonData> jsonDataList = new List<JsonData>();

    private JsonData jsonData = new JsonData();

    [SerializeField]
    public StageConfigData stageConfig;

    public int UpdateData(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }

        jsonData = JsonUtility.FromJson<JsonData>(json);
        // Each call adds a new entry, so loading the same JSON twice stores it twice.
        jsonDataList.Add(jsonData);

        return 1;
    }

    public int UpdateStageNum(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return 0;
        }

        stageConfig = JsonUtility.FromJson<StageConfigData>(json);

        return 1;
    }
}
