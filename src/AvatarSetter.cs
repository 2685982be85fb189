/*
 * On each enable, copies the local game services user's image, if one exists, onto the sibling
 * RawImage.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyMobile;

public class AvatarSetter : MonoBehaviour {

	RawImage avatar;

	void Awake () {
		avatar = GetComponent<RawImage> ();
	}

	void OnEnable () {
		SetAvatar ();
	}

	void SetAvatar () {
		if (GameServices.LocalUser != null)
			avatar.texture = GameServices.LocalUser.image;
	}
}
