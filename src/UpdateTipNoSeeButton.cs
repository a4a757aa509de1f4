/*
 * Hides the tip marker whenever GameData.isUpdateTipSee is false. A click asks Interface to set
 * that flag to false, but only while it is still true.
 */
using UnityEngine;

public class UpdateTipNoSeeButton : MonoBehaviour {

	public GameObject tipTag;

	void Start(){
		Update();
	}
	
	void OnEnable(){
		Update();
	}
	
	void Update(){
		if(!GameData.isUpdateTipSee){
			this.tipTag.SetActive(false);
		}
	}

	public void OnClick(){
		if(GameData.isUpdateTipSee){
			Interface.UpdateTipseeChange(false, null);
		}
	}
}
