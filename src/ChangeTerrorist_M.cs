/*
 * Gives this object a random uniform, helmet and face texture once at start, set on fixed material
 * slots of its skinned mesh.
 */
using UnityEngine;

public class ChangeTerrorist_M : MonoBehaviour {

	public Texture[] ref_helmet;
	public Texture[] ref_face;
	public Texture[] ref_uniform;
	private int rand_Helmet;
	private int rand_face;
	private int rand_uni;


	// Use this for initialization
	void Start()
	{
		// Integer Random.Range excludes the maximum, so each index stays within its array.
		rand_Helmet = Random.Range (0, ref_helmet.Length);
		rand_face = Random.Range (0, ref_face.Length);
		rand_uni = Random.Range(0, ref_uniform.Length);

		// The renderer needs at least five materials, because slots 0, 3 and 4 get the uniform,
		// helmet and face.
		this.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = ref_uniform[rand_uni];               
		this.GetComponent<SkinnedMeshRenderer>().materials[3].mainTexture = ref_helmet[rand_Helmet];
		this.GetComponent<SkinnedMeshRenderer>().materials[4].mainTexture = ref_face[rand_face];
	}
	
	// Update is called once per frame
	void Update ()
	{	

	}
}
