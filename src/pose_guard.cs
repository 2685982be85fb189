/*
 * On click, hides the main and Z pose buttons, both Z toggles and Text_Move, and shows Guard_Out
 * and Guard_Hit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pose_guard : MonoBehaviour {

	public void OnClick()
	{
		Debug.Log("pose_7 click!");
		// Deactivating this object does not stop the method, so every call below still runs.
		gameObject.SetActive(false);

		// Guard is hidden while Guard_Out and Guard_Hit are shown; the names are distinct, so
		// these calls never conflict whatever their order.
		MyCanvas.SetActive("Jump", false);
		MyCanvas.SetActive("Attack_L_01", false);
		MyCanvas.SetActive("Attack_L_02", false);
		MyCanvas.SetActive("Attack_L_03", false);
		MyCanvas.SetActive("Attack_H_01", false);
		MyCanvas.SetActive("Guard", false);
		MyCanvas.SetActive("Damage_L", false); 
		MyCanvas.SetActive("KnockDown", false);
		MyCanvas.SetActive("Attack_L 01_02_03", false);
		MyCanvas.SetActive("RunAttack", false);
		MyCanvas.SetActive("JumpAttack", false);
		MyCanvas.SetActive("Step_Right", false);
		MyCanvas.SetActive("LongRangeAttack in", false);
		MyCanvas.SetActive("Guard_Break", false);
		MyCanvas.SetActive("Down", false);
		MyCanvas.SetActive("Step_Front", false);
		MyCanvas.SetActive("Damage_H", false);
		MyCanvas.SetActive("Step_Left", false);
		MyCanvas.SetActive("Step_Back", false);
		MyCanvas.SetActive("Attack_H_02", false);
		MyCanvas.SetActive("next", false);
		MyCanvas.SetActive("Guard_Out", true);
		MyCanvas.SetActive("Guard_Hit", true);

		// Same thirteen Z pose names that pose_Z_out hides, so both menus end up cleared.
		MyCanvas.SetActive("Attack_L_02_Z",	false); 
		MyCanvas.SetActive("Attack_L_03_Z", false);
		MyCanvas.SetActive("attack_L_01_02_03_Z",	false); 
		MyCanvas.SetActive("Damage_H_Z", false);
		MyCanvas.SetActive("Guard_Break_Z", false);
		MyCanvas.SetActive("Jump_Z", false);
		MyCanvas.SetActive("JumpAttack_Z", false);
		MyCanvas.SetActive("KnockDown_Z", false);
		MyCanvas.SetActive("RunAttack_short_Z", false);
		MyCanvas.SetActive("Step_Back_Z", false); 
		MyCanvas.SetActive("Step_Front_Z", false);
		MyCanvas.SetActive("Step_Left_Z", false);
		MyCanvas.SetActive("Step_Right_Z", false);
		MyCanvas.SetActive("Z_in", false);
		MyCanvas.SetActive("Z_out", false);

		// Text_Move is hidden here as in pose_down and pose_longrangeattack.
		MyCanvas.SetActive("Text_Move", false);
	}

}
