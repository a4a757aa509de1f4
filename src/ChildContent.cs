/*
 * Holds two inspector-assigned references, a label and a grid object, and has no behaviour of its
 * own.
 */
using UnityEngine;

public class ChildContent : MonoBehaviour {
    public UILabel top;
	public GameObject childGrid;
}
