using UnityEngine;

public class MoveSample : MonoBehaviour{
	
	void Start(){
		//use program defined variables when calling iTween hashtable properties, 
		//keep in mind these are NOT the same names or usage as Unity's defined animation properties:

		iTween.MoveBy(gameObject,iTween.Hash("x",2,"easeType","easeInOutExpo","loopType","pingPong","delay",0.1));
	}
}
