/// <summary>
/// Serializable reward record: ranking, condition, time string, reward type and count.
/// </summary>
[System.Serializable]
public class CompetitionReward {
    public int ranking;
    public int condition;
    public string timebefore;
    public int awardtype;
    public int awardcount;
}
