using UnityEngine;

public class HackGetGloryPoints : MonoBehaviour {
    public int gloryPoints;
    public bool getPoints;
	// Update is called once per frame
	void Update () {
        // Inspector toggle: adds the set amount once, then resets itself.
        if (getPoints){
            getPoints = false;
            GloryRewardManager.instance.gloryPoints += gloryPoints;
        }
	}
}
