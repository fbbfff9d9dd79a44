/*
 * Serializable group of enemy objects with a position marker and a name; the wave counts as
 * complete once every enemy has been removed from its list.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EnemyWave
{
    public Transform PositionMarker;
    public string WaveName = "Wave";
    public List<GameObject> EnemyList = new List<GameObject>();

    public bool waveComplete()
    {
        if (EnemyList.Count == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void RemoveEnemyFromWave(GameObject g)
    {
        if (EnemyList.Contains(g))
        {
            EnemyList.Remove(g);
        }
    }
}
