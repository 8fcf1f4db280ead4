/*
 * Every 10 seconds, shows notNet when the network is unreachable and UIGameManager's isBuy is 0,
 * and hides it otherwise. The first check comes 10 seconds after Start, and the loop runs until
 * the GameObject is deactivated or destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Inter : MonoBehaviour
{
    //no internet
    public GameObject notNet;

    void Start()
    {
        StartCoroutine(Refresh());
    }

    IEnumerator Refresh()
    {
        while (true)
        {
            yield return new WaitForSeconds(10);

            if (Application.internetReachability == NetworkReachability.NotReachable && UIGameManager._instance.isBuy == 0)
            {
                //not internet
                if (!notNet.activeInHierarchy)
                {
                    notNet.SetActive(true);
                }
            }
            else
            {
                if (notNet.activeInHierarchy)
                {
                    notNet.SetActive(false);
                }
            }
        }
    }
}
