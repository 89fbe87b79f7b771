/*
 * Counts time down each frame, using scaled or unscaled time as unTimeScale selects. It destroys
 * the game object on the first Update after the count reaches zero.
 */
using UnityEngine;

public class UtilDeleteByTime : MonoBehaviour
{
	public bool unTimeScale;
	public float time = 3;
	
	void Start() {
			
	}
		
	void Update() {
		
		if(time <= 0) {
			Object.Destroy(gameObject);
			return;
		}
		
		if(unTimeScale) {
		    time -= Time.unscaledDeltaTime;
		}
		else {
		    time -= Time.deltaTime;
		}
	}
}
