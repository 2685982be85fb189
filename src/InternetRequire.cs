/*
 * Every checkTime seconds after Start, shows internetPanel when the device reports no reachability
 * and hides it otherwise; the first check waits one full interval.
 */
using UnityEngine;
using System.Collections;

public class InternetRequire : MonoBehaviour {
    public GameObject internetPanel;
    public float checkTime = 15f;
	void Start () {
        StartCoroutine(CheckInternet());
	}
    /// <summary>
    /// The loop does not restart on re-enable, since only Start launches it and Start runs once.
    /// </summary>
    void OnDisable(){StopAllCoroutines();}

    IEnumerator CheckInternet()
    {
        while(true)
        {
            yield return new WaitForSeconds(checkTime);
            if(CheckInternetConnection()){
                internetPanel.SetActive(false);
            }else{
                internetPanel.SetActive(true);
            }
        }
        
    }
    bool CheckInternetConnection(){
        bool connect = true;
        if (Application.internetReachability == NetworkReachability.NotReachable){
            connect = false;
        }
    return connect;
    }
    

}
