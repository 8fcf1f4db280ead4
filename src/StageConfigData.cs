/*
 * Serializable config that pairs a stage count with a list of UseStageData entries.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StageConfigData
{
    public int stageNum;
    [SerializeField]
    public List<UseStageData> stage;
}
