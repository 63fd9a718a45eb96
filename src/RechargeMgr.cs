using UnityEngine;

/// <summary>
/// Empty MonoBehaviour with no shop logic.
/// </summary>
public class RechargeMgr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
