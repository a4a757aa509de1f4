/*
 * Shows either the normal or the forced guide tip, never both, according to IsForceGuide read once
 * at Start.
 */
using UnityEngine;

namespace UI {
    public class GuideTipDialog : MonoBehaviour {
        public GameObject goNormal;
        public GameObject goForce;

        void Start()
        {
            goNormal.SetActive(!FunctionSwitchController.instance.IsForceGuide);
            goForce.SetActive(FunctionSwitchController.instance.IsForceGuide);
        }
    }
}
