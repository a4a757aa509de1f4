/*
 * Behaviour that only holds an icon sprite and a count label.
 */
using UnityEngine;

public class DynamicSpreeContainer : MonoBehaviour {
    public UISprite sprIcon;
    public UILabel labCount;
}
