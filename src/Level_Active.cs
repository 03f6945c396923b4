/*
 * A component with empty Start and Update methods; attaching it does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_Active : MonoBehaviour {

    void Start () {
	
	}

    void Update () {
	
	}
}
