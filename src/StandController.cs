/*
 * Adds no behavior, since its constructor, Start and Update are all empty.
 */
using UnityEngine;

[System.Serializable]
public class StandController : MonoBehaviour {
	
	
	public StandController() {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
}
