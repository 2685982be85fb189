/*
 * On click, hides the four Rolling_*_Z buttons and restores Z_in_nextpose, undoing
 * pose_Z_in_nextpose.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class pose_Z_out_retun : MonoBehaviour {
	
	public void OnClick()
	{
		Debug.Log("pose_Z_out_retun click!");
		// Z_out_retun is hidden only through this object, never by name here.
		gameObject.SetActive(false);
		MyCanvas.SetActive("Rolling_Back_Z", false);
		MyCanvas.SetActive("Rolling_Front_Z", false);
		MyCanvas.SetActive("Rolling_Left_Z", false);
		MyCanvas.SetActive("Rolling_Right_Z", false);
		MyCanvas.SetActive("Z_in_nextpose", true);
	}

}
