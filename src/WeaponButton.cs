/*
 * Each frame it checks GameData.weaponShowIndex. When the weapon already being tracked has run out
 * and is not permanent, it asks selectController to update the selection, and it records the index
 * whenever that index changes. A click opens the weapon menu and moves the menu guide to its
 * weapon selection step.
 */
using UnityEngine;

public class WeaponButton : MonoBehaviour {

	public MenuRootController rootController;
	public WeaponSelectController selectController;
	
	/// <summary>
	/// Starts at -1, so the first Update skips the run-out check and only records the current
	/// index.
	/// </summary>
	private int weaponIndex = -1;
	
	void Start(){
		Update();
	}
	
	void OnEnable(){
		Update();
	}
	
	void Update(){
		// A weapon counts as run out when its count is zero or less and isForever is false.
		if(weaponIndex == GameData.weaponShowIndex && GameData.weaponDatas[GameData.weaponShowIndex].weaponCount <= 0 && !GameData.weaponDatas[GameData.weaponShowIndex].isForever){
			selectController.UpdateSelectedWeapon();
		}
		
		if(weaponIndex != GameData.weaponShowIndex){
			weaponIndex = GameData.weaponShowIndex;
			
			switch(selectController.weapons[weaponIndex].type){
				case WeaponType.Boots:
					break;
				case WeaponType.Bat:
					break;
				case WeaponType.Chain:
					break;
				case WeaponType.Cactus:
					break;
			}
		}
	}
	
	public void OnClick(){
		rootController.ShowMenu(MenuType.WEAPON);
        if (GameData.isShowMenuGuide) {
            GuideExeMessage.instance.CloseGuide();
            GuideExeMessage.instance.ShowGuide(GuideType.START_SELECT_WEAPON);
        }
	}
}
