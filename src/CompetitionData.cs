/*
 * Serializable competition record: name, map and model numbers, rewards, end time, player ranking,
 * record time and limits.
 */
using System;

[Serializable]
public class CompetitionData {
    public string actName;
    public int actMap;
    public int actModel;
    public CompetitionReward[] award;
    public DateTime EndTime;
    public int playerRanking;
    public int isFirst;
    public float recordTime;
    public int limits;
}
