/*
 * On click, like pose_down: hides the main and Z pose buttons and Z_out and shows Down_Out, but
 * leaves Z_in and Text_Move as they were.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pose_down_Z : MonoBehaviour {

	public void OnClick()
	{
		Debug.Log("pose_9 click!");
		gameObject.SetActive(false);

		// Names match by exact string, so the spaced names here must equal their child names,
		// spaces included.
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
		// Down_Out is the only child this handler turns on; every other call hides.
		MyCanvas.SetActive("Down_Out", true);

		// Jump was already hidden above, so this call leaves the same state.
		MyCanvas.SetActive("Jump", false);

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
		// Z_in is not touched here, so whatever state pose_Z_in or pose_Z_out left it in remains.
		MyCanvas.SetActive("Z_out", false);
	}

}
