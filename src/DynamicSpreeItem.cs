/// <summary>
/// itemId is a reward type id; count is the motor id for a motor, the season count for a season.
/// </summary>
[System.Serializable]
public class DynamicSpreeItem {
    public int itemId;
    public int count;

    public bool isMotor() {
        return itemId == CommonUtil.MotorReward;
    }

    public bool isSeason() {
        return itemId == CommonUtil.SeasonReward;
    }
}
