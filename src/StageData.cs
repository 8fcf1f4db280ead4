/*
 * Serializable stage record holding its id, name, illust string, open flag and list of
 * SectionData.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class StageData
{
    public int stageId;
    public string stageName;
    public string illust;
    [SerializeField]
    public List<SectionData> section;
    public bool isStageOpen;
}
