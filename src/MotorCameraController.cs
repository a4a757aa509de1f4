/*
 * Behaviour that sets itself as the static instance in Awake, replacing any earlier one, and
 * toggles whether promoMotor is active.
 */
using UnityEngine;

public class MotorCameraController : MonoBehaviour {
    public static MotorCameraController instance;
    public GameObject promoMotor;

    void Awake() {
        instance = this;
    }

    public void ShowMotorPromo() {
        promoMotor.SetActive(true);
    }

    public void HideMotorPromo() {
        promoMotor.SetActive(false);
    }
}
