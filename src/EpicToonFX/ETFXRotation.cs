/*
 * Spins the object at rotateVector degrees per second around either its own axes or the world
 * axes, as chosen by rotateSpace.
 */
using UnityEngine;

namespace EpicToonFX
{
	public class ETFXRotation : MonoBehaviour {

		[Header ("Rotate axises by degrees per second")]
		public Vector3 rotateVector = Vector3.zero;
		public enum spaceEnum{Local,World};
		public spaceEnum rotateSpace;
		
		void Start () {

		}
		
		/// <summary>
		/// Scaling by deltaTime keeps the spin speed the same at any frame rate.
		/// </summary>
		void Update () {
			if(rotateSpace == spaceEnum.Local)
				transform.Rotate(rotateVector*Time.deltaTime);
			if(rotateSpace == spaceEnum.World)
				transform.Rotate(rotateVector*Time.deltaTime, Space.World);
		}
	}
}
