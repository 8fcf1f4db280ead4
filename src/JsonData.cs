/*
 * JsonUtility-compatible holder for a list of StageData read from a "stage" field.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class JsonData
{
    [SerializeField]
    public List<StageData> stage;
}
