using UnityEngine;
public class EyesFollow : MonoBehaviour 
{
    public Transform reference;

	//increasing this number lowers the amount the circle moves
	public float factor = 20f;

	//limits the range of the movement
	public float limit = 50f;


	void  LateUpdate()
	{

		if(Input.GetMouseButton(0))
		{
			//in 2D
			Vector3 touchingPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			touchingPosition.z = 0f;

			//where we are
			Vector3 center = reference.position;
			
			//the distance between the two
			Vector3 offset = (touchingPosition - center) * factor;
			
			//but we don't want it too far
			//so I set a limit to the distance
			offset = Vector3.ClampMagnitude(offset, limit);
			
			//smooth the movement a little bit with a lerp
			//again, the factor that multiplies the Time.deltaTime sets how fast the movement is done
			transform.position = Vector3.Lerp(transform.position, reference.position + offset, factor * Time.deltaTime);
		}else
		{
			transform.position = Vector3.Lerp(transform.position, reference.position , factor * Time.deltaTime);
		}

	}
}
