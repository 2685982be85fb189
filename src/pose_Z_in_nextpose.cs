/*
 * On click, hides itself and Z_in_nextpose, then shows the four Rolling_*_Z buttons and
 * Z_out_retun; pose_Z_out_retun reverses this.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pose_Z_in_nextpose : MonoBehaviour {
	
	public void OnClick()
	{
		Debug.Log("Z_in_nextpose click!");
		gameObject.SetActive(false);
		MyCanvas.SetActive("Z_in_nextpose", false);
		MyCanvas.SetActive("Rolling_Back_Z", true);
		MyCanvas.SetActive("Rolling_Front_Z", true);
		MyCanvas.SetActive("Rolling_Left_Z", true);
		MyCanvas.SetActive("Rolling_Right_Z", true);
		MyCanvas.SetActive("Z_out_retun", true);
	}

}
