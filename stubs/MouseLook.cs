// Stand-in for the MouseLook script of Unity's Standard Assets, which GUImenu switches on and off
// and whose sensitivities it scales: each Update it turns its own transform by "Mouse X" times
// sensitivityX around the up axis and by "Mouse Y" times sensitivityY around the side axis.
using UnityEngine;

public class MouseLook : MonoBehaviour {
	public float sensitivityX = 10F;
	public float sensitivityY = 10F;

	void Update () {
		transform.Rotate(Input.GetAxis("Mouse Y") * sensitivityY, Input.GetAxis("Mouse X") * sensitivityX, 0);
	}
}
