/*
 * Calling the static SetSkins delegate refreshes every enabled instance, and each one shows the
 * icon and level of the selected item's card at index type.
 */
using UnityEngine;
using ControlFreak2;
using UnityEngine.UI;

public class SkillSetter : MonoBehaviour {
	
	public delegate void DelegateHandler();
	public static DelegateHandler SetSkins;
	void SetSkin(){
        ItemInfo myItem = GuiManager.GetSelectedItem();
        // The enum value of type indexes cards, so the list order must follow the enum order.
        icon.SetSprite(myItem.cards[(int)type].icon);
        level.text = myItem.cards[(int)type].level.ToString();
	}
	void OnEnable(){
	SetSkins += SetSkin;
	}
	void OnDisable(){
	SetSkins -= SetSkin;
	}
    
    [Header("UI References")]
    public TouchButtonSpriteAnimator icon;
    public Text level;
    

    public CardInfo.cardTypes type;
}
