/// <summary>
/// Serializable motor record: id, name, grade, hire and lock flags, and three costs.
/// </summary>
[System.Serializable]
public class MotorData {
    public int motorId;
    public string motorName;
    public int motorGrade;
    public bool isHired;
    public bool isLock;
    public CostInfo unLockCost;
    public CostInfo handselCost;
    public CostInfo promoCost;
}
