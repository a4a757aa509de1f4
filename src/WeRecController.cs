/*
 * Holds a prefab reference assigned in the inspector; Awake contains no code.
 */
using UnityEngine;

public class WeRecController : MonoBehaviour {
    public Object werecPrefab;
    void Awake()
    {
    }
}
