/*
 * Recycles a pool of six road segments and clears objects at the boundary. When a road collider
 * leaves this trigger, its segment is hidden. A randomly chosen segment is then placed one segment
 * length beyond the first segment in the array that is still active. Vehicles, layer 10 objects
 * and objects tagged solvorix or Rash are destroyed when they enter.
 */
using UnityEngine;

public class DestroyByBoundary : MonoBehaviour {
		
	public GameObject[] roads;
	public static int count_road;
	public GameObject road1Grass;
	public GameObject road2Grass;
	public GameObject finishPointSprite;
	GameObject roadParent;
	GameObject finishPoint;
	GameObject finishSprt;
	float collider1_size;
	float collider2_size;

	void Start()
	{
		count_road=2;
		roadParent=GameObject.FindWithTag("RoadParent");
		// Takes the first six children of the object tagged RoadParent, so that object needs at
		// least six children.
		roads=new GameObject[]{roadParent.transform.GetChild(0).gameObject,roadParent.transform.GetChild(1).gameObject,roadParent.transform.GetChild(2).gameObject
			,roadParent.transform.GetChild(3).gameObject,roadParent.transform.GetChild(4).gameObject,roadParent.transform.GetChild(5).gameObject};

		// The spacing comes from segment 0 alone and is used for every segment. It is the grass
		// collider's length on z minus 0.07, so a 10-unit collider gives 9.93.
		collider1_size=roads[0].transform.FindChild("grass").gameObject.GetComponent<BoxCollider>().bounds.size.z-0.07f;
		// Only segments 0 and 1 start active.
		for (int i=2; i<roads.Length; i++) {
			roads[i].SetActive(false);
		}
	}

	void OnTriggerExit(Collider collider){
		if(collider.gameObject.tag=="Road")
		{
			collider.transform.parent.gameObject.SetActive(false);
			
			// The integer form of Random.Range excludes the upper bound, so rand falls between 0
			// and 5.
			int rand=Random.Range(0,roads.Length);
			for (int i=0; i<roads.Length; i++) {
				if(roads[i].activeInHierarchy)
				{
					// Draws again until the pick differs from segment i, so a segment is never
					// placed relative to itself.
					while(rand==i)
					{
						rand=Random.Range(0,roads.Length);
					}
					roads[rand].SetActive(true);
					// Keeps the chosen segment's x and y and sets its z to one spacing past
					// roads[i].
					roads[rand].transform.localPosition=new Vector3(roads[rand].transform.localPosition.x, roads[rand].transform.localPosition.y,roads[i].transform.localPosition.z+collider1_size);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Traffic, layer 10 objects and pickups tagged solvorix or Rash are destroyed when they reach
	/// the boundary.
	/// </summary>
	void OnTriggerEnter(Collider collider) {
		
		if(collider.gameObject.tag=="Vehicle"){
			Destroy(collider.gameObject);
		}
		
		if(collider.gameObject.layer==10){
			Destroy(collider.gameObject);
		}
		
		if(collider.gameObject.tag=="solvorix"){
			Destroy(collider.gameObject);
		}
		
		if(collider.gameObject.tag=="Rash"){
			Destroy(collider.gameObject);
		}
	}
}
