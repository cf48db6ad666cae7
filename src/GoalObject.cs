/*
 * Reports objects tagged "GameObject" entering this trigger to GoalManager, and bounces this
 * rigidbody off a "TrampolineTop" with an upward impulse.
 */
using UnityEngine;

public class GoalObject : MonoBehaviour {

	Rigidbody rb;
	public  float springBounciness;
	public  bool  useVelocityForBounciness;

	void Start() {
		rb = GetComponent<Rigidbody>();
	}
	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "GameObject") {
			// Sends the parent of the entering collider, so the tagged collider must sit under a
			// parent transform.
			GoalManager.Instance.TriggerEvent (other.transform.parent.gameObject, this.gameObject);

		}
	}

	public virtual void OnCollisionEnter(Collision other) {
		if (other.collider.gameObject.name == "TrampolineTop") {
			float v = springBounciness;
			if (useVelocityForBounciness) {
				// Vertical speed magnitude scales the impulse, so falling or rising count alike.
				v = (Mathf.Abs(rb.velocity.y)*springBounciness);
			}
			// Impulse stays between half and full springBounciness; with 10 and velocity.y -3, v
			// is 30 and clamps to 10.
			rb.AddForce(other.collider.transform.up*Mathf.Clamp(v,springBounciness/2,springBounciness), ForceMode.Impulse);
		}
	}
		
}
