using UnityEngine;

public class HostageAI : MonoBehaviour {

	public float distanceTrigger;
	public float destroyTime;
	bool isAlerted;
	public Transform ref_dest;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (this.transform.position, Singleton<Game_Controller>.Instance.ref_gameController.player.transform.root.position) < distanceTrigger && !isAlerted) {
			setDestination ();
		}
		// Reissued every frame once alerted.
		if (isAlerted) {
			this.GetComponent<Animator> ().SetTrigger ("canRun");
			this.GetComponent<NavMeshAgent> ().SetDestination (ref_dest.position);
		}
	}

	void destroyHostage () {
	
	}

	/// <summary>
	/// Runs only once, because isAlerted stays true; the hostage is destroyed destroyTime seconds
	/// after the player first comes within range.
	/// </summary>
	void setDestination () {
		isAlerted = true;
		Destroy (this.gameObject, destroyTime);
	}
}
