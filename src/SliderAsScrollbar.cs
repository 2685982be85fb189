/*
 * Links a Slider to a ScrollRect on one axis: ChangeScrollPos copies the slider into the scroll
 * position, and ChangeSliderPos copies it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderAsScrollbar : MonoBehaviour {
    public Slider slider;
    public ScrollRect scrollRect;

    public orientations orient;
    public enum orientations {Vertical, Horizontal};

    //by script
    public void ChangeScrollPos(){ 
        if(orient == orientations.Vertical){
            // Vertical values are inverted because a vertical position of 1 is the top, so a
            // slider value of 0.2 scrolls to 0.8.
            scrollRect.verticalNormalizedPosition = 1f - slider.value ;
        }
        else if(orient == orientations.Horizontal)
            scrollRect.horizontalNormalizedPosition = slider.value;
            
    }
    public void ChangeSliderPos(){
        if(orient == orientations.Vertical){
            slider.value = 1f - scrollRect.verticalNormalizedPosition;
        }
        else if(orient == orientations.Horizontal)
            slider.value = scrollRect.horizontalNormalizedPosition;
    }
}
