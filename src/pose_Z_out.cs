/*
 * On click, the mirror of pose_Z_in: hides this button and Z_out, shows Z_in, and hides the same
 * thirteen Z pose buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pose_Z_out : MonoBehaviour
{

	public void OnClick()
	{
		Debug.Log ("Z_out click!");
		gameObject.SetActive(false);
		MyCanvas.SetActive("Z_out", false);
		MyCanvas.SetActive("Z_in", true);
		// A name with no direct canvas child only logs a warning, so that button keeps its
		// previous state.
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
	}

}
