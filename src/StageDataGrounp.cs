/*
 * ScriptableObject asset holding StageConfigData entries, which Test appends to.
 */
using System.Collections.Generic;
using UnityEngine;


public class StageDataGrounp : ScriptableObject
{
    [SerializeField]
    public List<StageConfigData> stageConfig;

}
