/*
 * Attaches an empty Start, so the component adds no behaviour.
 */
using UnityEngine;

public class UiController : MonoBehaviour
{

	void Start () {
	
	}
}
