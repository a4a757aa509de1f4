using System.Linq;
using UnityEngine;

/// <summary>
/// All motors (motorDatas) and the ones shown (Motors): with a competition selected, only those
/// whose grade is at least its limits.
/// </summary>
public class MotorShowController : MonoBehaviour {
    public static MotorShowController instance;
    public MotorData[] motorDatas;
    public MotorData[] Motors;
    public int selectedIndex;

    void Awake() {
        instance = this;
    }

    public void updateShowMotors() {
        if (GameData.selectedComp == null) {
            Motors = motorDatas;
        } else {
            Motors = motorDatas.Where(m => m.motorGrade >= GameData.selectedComp.limits).ToArray();
        }
    }

    public MotorData SelectedMotor() {
        return Motors[selectedIndex];
    }

    public MotorData GetMotorDataFromBack(int id) {
        return motorDatas.FirstOrDefault(m => m.motorId == id);
    }
}
