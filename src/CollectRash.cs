/*
 * When the player enters this object's trigger, adds a letter to BikeBar17's shared
 * achievedTargetLabel, then destroys the object so it is collected once.
 */
using UnityEngine;

public class CollectRash : MonoBehaviour
{

    
	void OnTriggerEnter (Collider other){
		if (other.transform.tag == "Player") {
			// A name starting with R2 or A2 appends both characters; any other name appends its
			// first character only if that character is not already in the string.
			if(!BikeBar17.achievedTargetLabel.Contains(this.transform.name.Substring(0,1)) && this.transform.name.Substring(0,2)!="R2" && this.transform.name.Substring(0,2)!="A2")
			{
				BikeBar17.achievedTargetLabel += this.transform.name.Substring(0,1);
				BikeBar17.achievedTargetLabel.Trim();
			}
			else if(this.transform.name.Substring(0,2)=="R2" || this.transform.name.Substring(0,2)=="A2"){
				BikeBar17.achievedTargetLabel += this.transform.name.Substring(0,2);
				BikeBar17.achievedTargetLabel.Trim();
			}
			Destroy(this.gameObject);
		}
	}
}
