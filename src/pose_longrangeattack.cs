/*
 * On click, hides the main and Z pose buttons, both Z toggles and Text_Move, and shows only
 * LongRangeAttack out, while LongRangeAttack in is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pose_longrangeattack : MonoBehaviour {

	public void OnClick()
	{
		Debug.Log("LongRangeAttack out click!");
		gameObject.SetActive(false);

		// Twenty main-menu names including next; a missing one costs only a logged warning, so the
		// rest still run.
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
		// The in and out names differ only after a space, so the child names must keep that space
		// to be found.
		MyCanvas.SetActive("LongRangeAttack out", true);

		// Each call rescans the canvas children; this handler makes 38 such calls per click.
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

		MyCanvas.SetActive("Text_Move", false);
	}
}
