/*
 * Drags an object toward the held pointer and, on release, returns it to its Start position unless
 * draggingSpeed is zero.
 */
using UnityEngine;

public class ItemDragScritp : MonoBehaviour
{
	public Vector3 startPosition;
	public float draggingSpeed;
	public bool isHoldingItem;

	void Start()
	{
		startPosition = transform.position;
	}

	void OnMouseDown()
	{
		isHoldingItem = true;
	}

	void Update()
	{
		if (isHoldingItem && Input.GetMouseButton(0))
		{
			Vector3 fingerPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			fingerPosition.z = transform.position.z;
			// Each frame closes draggingSpeed*deltaTime of the gap to the pointer. For example,
			// 10*0.02 = 0.2 of it, so the object trails the pointer rather than jumping to it.
			transform.position = Vector3.Lerp(transform.position, fingerPosition, draggingSpeed * Time.deltaTime);
		}
	}

	void OnMouseUp()
	{
		isHoldingItem = false;
		//an item dropped on its place stays there
		if (draggingSpeed != 0)
		{
			transform.position = startPosition;
		}
	}
}
