/*
 * Shows the small icon for the selected weapon once play has started and a weapon is chosen; an
 * unmatched type leaves the sprite as it is. A click uses the weapon; in the guide scene it closes
 * the guide first and waits one frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UseWeaponButton : MonoBehaviour {

	public UISprite iconUI;

	void Start(){
		UpdateIcon();
	}
	
	void OnEnable(){
		UpdateIcon();
	}

	private void UpdateIcon(){
		
		if(!GameData.isStartToPlay || GameData.selectedWeapon == null)
			return;
		
		switch(GameData.selectedWeapon.type){
			
			case WeaponType.Boots:
				iconUI.spriteName = "Icon_Weapon_Boots_Small";
				break;
			case WeaponType.Bat:
				iconUI.spriteName = "Icon_Weapon_Bat_Small";
				break;
			case WeaponType.Chain:
				iconUI.spriteName = "Icon_Weapon_Chain_Small";
				break;
			case WeaponType.Cactus:
				iconUI.spriteName = "Icon_Weapon_Cactus_Small";
				break;
		}
	}

	public void OnClick(){
		
		if(GameData.isInGuideScene){
			GuideExeMessage.instance.CloseGuide();
			StartCoroutine(UseWeapon());
		}else{
			PlayExeMessage.instance.UseWeapon();
		}
	}
	
	IEnumerator UseWeapon(){
		// Yielding 0 resumes on the next frame, so the weapon is used one frame after the guide
		// closes.
		yield return 0;
		PlayExeMessage.instance.UseWeapon();
	}
}
