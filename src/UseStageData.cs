using UnityEngine;

/// <summary>
/// One entry of StageConfigData.stage. Field names must match the JSON keys.
/// </summary>
[System.Serializable]
public class UseStageData
{
    public int stageId;
    /// <summary>
    /// CN 粤
    /// </summary>
    public string CnStagePath;
    /// <summary>
    /// EN 普
    /// </summary>
    public string EnStagePath;
    /// <summary>
    /// RU 优
    /// </summary>
    public string RuStagePath;
    public int sectionNum;
}
