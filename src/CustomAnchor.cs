using UnityEngine;

public class CustomAnchor : MonoBehaviour {

	//width and height of reference RectTransform will determine the size of this gameObject
	//enter a value from 0-1 to change the proportion in which the width and height should be relatively sized
	//horizontal and vertical position of reference RectTransform will determine the position of this gameObject

	RectTransform currentRT;
	Vector2 baseSize;

	[Header("Position")]
	public RectTransform positionReference;

	[Header("Dimensions")]
	public RectTransform widthReference;
	public RectTransform heightReference;
	public float widthFactor = 1f;
	public float heightFactor = 1f;

	void Awake(){
		currentRT = gameObject.GetComponent<RectTransform> ();
		baseSize = currentRT.sizeDelta;
	}


	/// <summary>
	/// Runs in LateUpdate so it follows reference rects after they change this frame.
	/// </summary>
	void LateUpdate () {
		if (positionReference != null) {
			currentRT.position = positionReference.position;
		}

		// With no reference, the factor applies to this rect's size at Awake: 100 wide at 0.5
		// stays 50.
		float finalWidth = widthReference != null ? widthReference.sizeDelta.x * widthFactor : baseSize.x * widthFactor;
		float finalHeight = heightReference != null ? heightReference.sizeDelta.y * heightFactor : baseSize.y * heightFactor;

		currentRT.sizeDelta = new Vector2 (finalWidth, finalHeight);

	}
}
