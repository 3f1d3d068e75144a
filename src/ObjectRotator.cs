using UnityEngine;

/// <summary>
/// Drag-to-spin for the showcase car: the drag turns go around Y, and on release the spin carries
/// on and slows down.
/// </summary>
public class ObjectRotator : MonoBehaviour {
	
	
	public GameObject go;
	// Holds the sensitivity value for mouse rotation.
	private float _sensitivity;
	
	// Holds the amount by which the object is to rotate, 
	// number of degrees in the respective axes.
	private Vector3 _mouseReference;
	/// <summary>
	/// Drag movement in pixels since the previous frame.
	/// </summary>
	private Vector3 _mouseOffset;
	private Vector3 _rotation;
	private bool _isRotating;
	
	/// <summary>
	/// True while spin momentum is still being applied after a drag.
	/// </summary>
	private bool _more_rotation;

	// Use this for initialization
	void Start () {
		_isRotating = false;
		_more_rotation=false;
		
		// Initial sensitivity value, change as you wish.
		_sensitivity = 0.2f;
		_rotation = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		
		// If the left mouse button is down, then start rotating.
		if(_isRotating)
		{
			// offset = currentMousePosition - originalMousePosition
			_mouseOffset = (Input.mousePosition - _mouseReference);
			
			// Rotation along the Y-axis, driven by the horizontal and vertical drag.
			_rotation.y = -(_mouseOffset.x + _mouseOffset.y) * _sensitivity;

			// Don't rotate along the Z-axis.
			_rotation.z = 0;

			// Rotate the target object by the amount calculated by the mouse drag.
			
			go.transform.eulerAngles += _rotation;


			// Store the new mouse position.
			_mouseReference = Input.mousePosition;
			// Set while dragging too, so the rotation is applied twice per drag frame.
			_more_rotation=true;
		}
		
		 if(_more_rotation)
		{
				go.transform.eulerAngles += _rotation;
				
				// Stops below a hundredth of a degree a frame; the eighth-per-frame decay never
				// gets to exact zero, as an eighth of the smallest float rounds to nothing.
				if(Mathf.Abs(_rotation.y) < 0.01f ) {_more_rotation=false;}
				else
				{
		               
		                // Keeps 7/8 each frame, for example a rotation of 8 degrees becomes 7,
		                // then 6.125.
		                _rotation= _rotation - _rotation/8;
		           
				} 
				
		}
		
		
	
	

	}
	
	 void OnMouseDown()
	{
		// Store the current mouse position.
		_isRotating = true;
		_mouseReference = Input.mousePosition;
		
	}
	
	void OnMouseUp()
	{
		_isRotating = false;
	}
}
