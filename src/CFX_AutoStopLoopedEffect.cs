/*
 * Stops the attached particle system and its children once effectDuration seconds pass after each
 * enable, and disables any CFX_Demo_Translate on the same object.
 */
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	private float					d;

	void OnEnable()
	{
		d = effectDuration;
	}
		
	void Update ()
	{
		if (d > 0.0f)
		{
			d -= Time.deltaTime;
			if (d <= 0.0f)
			{
				GetComponent<ParticleSystem>().Stop (true);
				var translate = gameObject.GetComponent<CFX_Demo_Translate>();
				if (translate != null)
					translate.enabled=false;	
			}
		}
	}
}
