/*
 * On click, hides this button and the main pose buttons, then shows retun, the four Rolling
 * buttons, Appeal_01 and Z_in_nextpose.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class yakan_button : MonoBehaviour {
	public void OnClick()
	{
		Debug.Log("next click!");
		gameObject.SetActive(false);
		// retun is shown first, but since no name is both shown and hidden here, order does not
		// affect the result.
		MyCanvas.SetActive ("retun", true);
		// Unlike the pose handlers, next is not hidden here and no Z pose button is touched.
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
		MyCanvas.SetActive("Rolling_Front", true);
		MyCanvas.SetActive("Rolling_Back", true);
		MyCanvas.SetActive("Rolling_Left", true);
		MyCanvas.SetActive("Rolling_Right", true);
		MyCanvas.SetActive("Appeal_01", true);
		MyCanvas.SetActive("Z_in_nextpose",true);
	}
}
