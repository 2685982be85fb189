/*
 * Invokes the OnEnableThis event each time the component becomes enabled.
 */
using UnityEngine;

public class OnEnablePlay : MonoBehaviour {
    [System.Serializable]
	public class EnableEvent : UnityEngine.Events.UnityEvent{}
	public EnableEvent OnEnableThis;
	
    void OnEnable(){
        OnEnableThis.Invoke();
        }

}
