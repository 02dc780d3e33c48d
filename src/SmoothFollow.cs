/*
 * Places its camera behind and above a target each LateUpdate, easing its heading toward the
 * target's by rotationDamping times the frame time; change_targets swaps target and offsets, and
 * shake_cam raises only the next placement.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 2.0f;
	public float height = 1.0f;
	public float rotationDamping = 1.5f;
	float shake = 0;
	
	public void change_targets(Transform new_target, float new_distance, float new_height, float new_rotationDamping){
	target = new_target;
	distance = new_distance;
	height = new_height;
	rotationDamping = new_rotationDamping;
	}
	
	public void shake_cam(float amount){
	shake += amount;
	}
	
	// behind the target along its heading, above it, looking at it
	void LateUpdate () {
	
		if(!target){return;}
		
		float angle = Mathf.LerpAngle(transform.rotation.eulerAngles.y, target.rotation.eulerAngles.y, rotationDamping * Time.deltaTime) * Mathf.Deg2Rad;
		// At heading 0 the offset is (0, height + shake, -distance).
		transform.position = target.position + new Vector3(-Mathf.Sin(angle) * distance, height + shake, -Mathf.Cos(angle) * distance);
		shake = 0;
		transform.LookAt(target);
	}
}
