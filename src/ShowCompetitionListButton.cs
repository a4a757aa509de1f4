using UnityEngine;

/// <summary>
/// Opens the competition rank view and remembers that it was entered.
/// </summary>
public class ShowCompetitionListButton : MonoBehaviour {
    public static ShowCompetitionListButton instance;
    public bool isEnter;
    public GameObject rankView;

    void Awake() {
        instance = this;
    }

    public void OnClick() {
        isEnter = true;
        ShowRank();
    }

    public void ShowRank() {
        rankView.SetActive(true);
    }
}
