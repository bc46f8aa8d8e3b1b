/*
 * Moves an enemy side to side with a flipbook animation. On start it jumps to a random whole x
 * from -6 to 5. Its x speed is multiplied by player.health, so it stops when health is 0.
 */
using UnityEngine;

public class verticalMovementEnemy : MonoBehaviour {

    private Vector3 originalPosition;
    public float moveMentSpeed;
    private float changedTime;
    private Transform myTransform;
    public Texture[] runTextures;
    private float runAnimationTextureCount;
    public float runAnimationTextureSpeed;
    public Material mat;
	// Use this for initialization
	void Start () {
	     myTransform= transform;
        originalPosition = myTransform.position;
        myTransform.position = new Vector3(Random.Range(-6,6),originalPosition.y,originalPosition.z);
        mat = GetComponent<Renderer>().material;
	    myTransform.localScale = new Vector3(0.37627542f, 0.7762754f, 7.2f);
	}
	
	// Update is called once per frame
	void Update () {
	    runAnimationTextureCount += runAnimationTextureSpeed * Time.deltaTime;
	    // The frame counter wraps to 0 once it passes the last index.
	    if (runAnimationTextureCount > runTextures.Length-1)
	    {
	        runAnimationTextureCount = 0;
	    }
	    mat.mainTexture = runTextures[Mathf.RoundToInt(runAnimationTextureCount)];
        myTransform.Translate(moveMentSpeed * Time.deltaTime * player.health,0,0);

	    // Bounds are checked at most every 0.3 seconds. Past ±8 the speed reverses and the sign of
	    // the x scale flips the sprite.
	    if (Time.timeSinceLevelLoad - changedTime > 0.3f)
	    {
	        changedTime = Time.timeSinceLevelLoad;
	        if (myTransform.position.x > 8)
	        {
                
	            moveMentSpeed *= -1;
                myTransform.localScale = new Vector3(0.37627542f,0.7762754f,7.2f);
	        }
            else if (myTransform.position.x < -8)
            {
                moveMentSpeed *= -1;
                myTransform.localScale = new Vector3(-0.37627542f,0.7762754f,7.2f);
            }
	    }
	}
}
