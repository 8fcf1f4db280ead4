/*
 * At Start, treats its Text's content as a key and shows the localized value.
 */
using UnityEngine;
using UnityEngine.UI;


public class LocalizationText : MonoBehaviour
{
    void Start()
    {
        string key = GetComponent<Text>().text;
        GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);
    }
}
