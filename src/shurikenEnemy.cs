/*
 * Flies the object straight toward a low point on the opposite side while spinning it. The object
 * is destroyed after 4 seconds or when it leaves view. A spawn right of x = 9 heads left; any
 * other heads right with reversed spin. Speed is 30, rising to 40 above a score of 1000 and 50
 * above 2000.
 */
using UnityEngine;

public class shurikenEnemy : MonoBehaviour {

    public Vector3 target;
    private int speed = 30;
    public Transform myTransform;
    int inverse = 1;

	// Use this for initialization
	void Start () {
	    myTransform = transform;
        attackPlayer();
	    if (scoreDisplayer.score > 2000)
	    {
	        speed = 50;
	    }
        else if(scoreDisplayer.score > 1000)
	    {
	        speed = 40;
	    }
	}

    void OnBecameInvisible()
    {
        Destroy(gameObject);

    }

	// Update is called once per frame
	void Update () {
        
        myTransform.position  = Vector3.MoveTowards(myTransform.position,target,speed*Time.deltaTime);
        myTransform.Rotate (0,0,10*inverse);
	}

    void attackPlayer()
    {
        if (transform.position.x > 9)
        {
            inverse = 1;
            target = new Vector3(-16, -16, -5);


        }
        else
        {
            inverse = -1;

            target = new Vector3(16, -16, -5);
        }
        Destroy(gameObject, 4);
    }
}
