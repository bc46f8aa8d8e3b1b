using UnityEngine;

public class staticSpeed : MonoBehaviour {

    public static Vector3 scrollingSpeed = new Vector3(0,- 30,0);
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    // Scrolling speeds up by 0.05 units/s each second while the player lives, capped near -60,
	    // so the cap is reached after about 600 seconds.
	    if (scrollingSpeed.y >-60){
	        if( player.health >0){
	    scrollingSpeed -= new Vector3(0,Time.deltaTime*0.05f,0);
	        }
        }
	}
}
