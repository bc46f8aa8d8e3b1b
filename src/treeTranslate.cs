using UnityEngine;

public class treeTranslate : MonoBehaviour {

	// Use this for initialization
    private Transform thisTransform;
	void Start () {
	    thisTransform = transform;
	}

    /// <summary>
    /// Objects are destroyed once they scroll off every camera.
    /// </summary>
    void OnBecameInvisible()
    {
        Destroy(gameObject);

    }
	// Update is called once per frame
	void Update () {
        // All scenery shares the one static speed, so it always scrolls at the same rate.
        thisTransform.Translate(staticSpeed.scrollingSpeed * Time.deltaTime);
            
       
	}
}
