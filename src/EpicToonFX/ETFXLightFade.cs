/*
 * Fades the Light on this object to zero over life seconds, then removes the Light component if
 * killAfterLife is set.
 */
using UnityEngine;

namespace EpicToonFX
{
	public class ETFXLightFade : MonoBehaviour {
		[Header ("Seconds to dim the light")]
		public float life=0.2f;
		public bool killAfterLife=true;
		private Light li;
		private float initIntensity;
		
		void Start ()
		{
			if (gameObject.GetComponent<Light>()) {
				li = gameObject.GetComponent<Light>();
				initIntensity = li.intensity;
			} else {
				print ("No light object found on " + gameObject.name);
			}
		}
		
		void Update ()
		{
			if (gameObject.GetComponent<Light>()) {
				// Each frame removes initIntensity times deltaTime/life, so the light reaches zero
				// after life seconds; for example, 2 over 0.2 s drops 10 per second.
				li.intensity -= (initIntensity)*(Time.deltaTime/life);
				if (killAfterLife && li.intensity <= 0f){
					Destroy (gameObject.GetComponent<Light>());
				}
			}
		}
	}
}
