/*
 * Setting setPos makes the next Update clear it and apply pos to the scroll rect on each ticked
 * axis.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetScrollPosition : MonoBehaviour {
    public bool setPos;
    public ScrollRect scroll;

    [Range(0.0f,1.0f)]
    public float pos;

    public bool vertical;
    public bool horizontal;

	// Update is called once per frame
	void Update () {
	if(setPos){
            setPos = false;
            SetPos();
        }
	}
    void SetPos(){
        if(horizontal){
            scroll.horizontalNormalizedPosition = pos;
            // The linked scrollbar is set too, so it shows the new position; a missing scrollbar
            // is skipped.
            if(scroll.horizontalScrollbar != null){
                scroll.horizontalScrollbar.value = pos;
            }
        }
        if(vertical){
            scroll.verticalNormalizedPosition = pos;
            if(scroll.verticalScrollbar != null){
                scroll.verticalScrollbar.value = pos;
            }
        }
    }
}
