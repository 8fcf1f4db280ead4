/*
 * ScriptableObject asset that stores a list of JsonData, which Test fills from GameDataManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class JsonDataGrounp : ScriptableObject
{
    [SerializeField]
    public List<JsonData> jsonDataGrounp;
}
