/*
 * Runs in edit mode. Ticking work in the Inspector makes the next Update clear it and rewrite each
 * listed card once. Each card's object name is copied into id, and rarity, type and price are set
 * from the number after its "Card<owner>-" prefix.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class ChangeName : MonoBehaviour {
    public bool work;
    public List<CardInfo> cards;
	// Update is called once per frame
	void Update () {
        if (work){
            work = false;
            Change();
        }
	}

    void Change(){
        foreach(var s in cards){
            s.id = s.name;
            // share is the owner's id with "ItemInfo" removed; for owner "ItemInfoAxe" and card
            // "CardAxe-3", number becomes "3", giving Epic, ULTIMATE and price 200.
            var share = s.itemOwner.id.Replace("ItemInfo",string.Empty);
            var number = s.id.Replace("Card" + share + "-",string.Empty);
            // Numbers other than 1 to 4 leave rarity, type and price unchanged.
            switch (number){
                case "1":
                    s.rarity = CardInfo.Rarities.Common;
                    s.cardType = CardInfo.cardTypes.SHOT;
                    s.price = 2;
                break;
                case "2":
                    s.rarity = CardInfo.Rarities.Rare;
                    s.cardType = CardInfo.cardTypes.SUPER;
                    s.price = 20;
                break;
                case "3":
                    s.rarity = CardInfo.Rarities.Epic;
                    s.cardType = CardInfo.cardTypes.ULTIMATE;
                    s.price = 200;
                break;
                case "4":
                    s.rarity = CardInfo.Rarities.Legendary;
                    s.cardType = CardInfo.cardTypes.COMBO;
                    s.price = 2000;
                break;
            }
        }
    }
}
