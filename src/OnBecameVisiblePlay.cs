/*
 * Once the scrollbar value passes 0.75, fires OnEnableThis 0.45 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnBecameVisiblePlay : MonoBehaviour {
    
    [System.Serializable]
	public class EnableEvent : UnityEngine.Events.UnityEvent{}
    public Scrollbar scroll;
	public EnableEvent OnEnableThis;
    /// <summary>
    /// Static, so it is shared by every instance: after any one triggers, no instance fires again.
    /// </summary>
    static bool done = false;
	
    void Update(){
        if (done == true)
            return;
        if (scroll.value > 0.75f){
            done = true;
            Invoke("Move",0.45f);
        }
        }
    void Move(){
    OnEnableThis.Invoke();
    }

}
