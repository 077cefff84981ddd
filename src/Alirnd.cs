/*
 * An empty component whose Start and Update methods do nothing.
 */
using UnityEngine;

public class Alirnd : MonoBehaviour {


	void Start () {


	}
	

	void Update () {

	}
}
