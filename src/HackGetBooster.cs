/*
 * Setting getBooster makes the next Update clear it and fill the first Empty slot in
 * SlotManager.slotList with booster; with no empty slot nothing happens.
 */
using UnityEngine;

public class HackGetBooster : MonoBehaviour {
    public BoosterPackInfo booster;
    public bool getBooster;
	// Update is called once per frame
	void Update () {
	if(getBooster){
            getBooster = false;
            foreach(var s in SlotManager.slotList){
                if(s.slotState == SlotManager.slotStates.Empty){
                    s.FillSlot(booster);
                    return;
                }
            }
        }
	}
}
