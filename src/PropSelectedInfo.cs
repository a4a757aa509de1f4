/*
 * Behaviour that publishes itself as instance in Awake and holds PropData entries.
 */
using UnityEngine;

public class PropSelectedInfo : MonoBehaviour {
    public static PropSelectedInfo instance;
    public PropData[] propDatas;

    void Awake() {
        instance = this;
    }
}
