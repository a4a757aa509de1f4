/*
 * Refreshes the selected competition's header each time it is enabled: the name and map icon, plus
 * a background and label sprite pair picked by actModel (1 gives one pair, any other value the
 * other). It then refreshes the motor showcase and its index points.
 */
using UnityEngine;
using UI;

public class CompetitionDitailsController : MonoBehaviour {
	public UILabel labName;

	public UISprite sprMapIcon;
	public UISprite sprTypeBG;
    public UISprite sprTypeText;
	
	
	public GameObject leftSelectButton;
	public GameObject rightSelectButton;
	
	public UIWidget indexPoints;

    void OnEnable(){
		if(GameData.selectedComp == null)
			return;
			
		this.labName.text = GameData.selectedComp.actName;
		
		this.sprMapIcon.spriteName = UIInfo.GetLevelMapSpriteByMapId(GameData.selectedComp.actMap);
		sprTypeBG.spriteName = GameData.selectedComp.actModel == 1 ? "Frame_BG_Comptition_Blue" : "Frame_BG_Comptition_Red";
		sprTypeText.spriteName = GameData.selectedComp.actModel == 1 ? "Label_Fence" : "Label_Classic";

		MotorShowController.instance.updateShowMotors();
		MotorIndexPoints.instance.updateSelectedPoints();

		// Must run after updateShowMotors because it reads Motors.Length. It shifts the points 15
		// left per extra motor to centre them, so 3 motors start at -30.
		float initPosX = -15*(MotorShowController.instance.Motors.Length - 1);
		indexPoints.leftAnchor.Set(0.5f, initPosX);
		indexPoints.UpdateAnchors();
		
	}
}
