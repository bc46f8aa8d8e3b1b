/*
 * Keeps the object on its target each frame while pulsing and spinning it. Its scale moves at 10
 * units per second toward a sine wave between 6.1 and 8.1, multiplied by the static
 * transisitionState; at the default of 0, the shield shrinks to nothing. It rotates only while
 * wider than 3, with direction set by whether the target's x is beyond 5.
 */
using UnityEngine;

public class shieldPosition : MonoBehaviour {

	public Transform target;
	private Transform thisTransform;
	private Vector2 velocity;
    public float speed;

    public static int transisitionState = 0;
	public float smoothTime = 0.3f;
	public float rotateSpeed = -60;

    public float count;
    public Vector3 targetPosition;
	// Use this for initialization
	void Start () {
	thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {


        targetPosition = target.position;
	    if (thisTransform.localScale.x> 3)
	    {
	        if (targetPosition.x > 5)
	        {
	            thisTransform.Rotate(0,0,-rotateSpeed);

	        }
	        else
	        {
                thisTransform.Rotate(0, 0, rotateSpeed);
	        }
	    }
        thisTransform.position = targetPosition;

	    count += speed * Time.deltaTime;
        float scaleVecter =  Mathf.Sin(count);
        Vector3 scaleTarget = (new Vector3(7.1f,7.1f,7.1f) + new Vector3(scaleVecter,scaleVecter,scaleVecter)) * transisitionState;
	    thisTransform.localScale = Vector3.MoveTowards(thisTransform.localScale,scaleTarget,Time.deltaTime*10);

	}
}
