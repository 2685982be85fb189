/*
 * On click, hides this button and Z_in, shows Z_out, and reveals the thirteen Z pose buttons that
 * pose_Z_out hides again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pose_Z_in : MonoBehaviour {
	public void OnClick()
	{
		Debug.Log("Z_in click!");
		gameObject.SetActive(false);
		MyCanvas.SetActive("Z_in", false);
		MyCanvas.SetActive("Z_out", true);

		// Names match case-sensitively, so the lowercase attack_L_01_02_03_Z must equal its
		// child's name exactly.
		MyCanvas.SetActive("Attack_L_02_Z",	true); 
		MyCanvas.SetActive("Attack_L_03_Z", true);
		MyCanvas.SetActive("attack_L_01_02_03_Z",	true); 
		MyCanvas.SetActive("Damage_H_Z", true);
		MyCanvas.SetActive("Guard_Break_Z", true);
		MyCanvas.SetActive("Jump_Z", true);
		MyCanvas.SetActive("JumpAttack_Z", true);
		MyCanvas.SetActive("KnockDown_Z", true);
		MyCanvas.SetActive("RunAttack_short_Z", true);
		MyCanvas.SetActive("Step_Back_Z", true); 
		MyCanvas.SetActive("Step_Front_Z", true);
		MyCanvas.SetActive("Step_Left_Z", true);
		MyCanvas.SetActive("Step_Right_Z", true);
	}
}
