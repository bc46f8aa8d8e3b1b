using UnityEngine;

public class RotateSample : MonoBehaviour{

	void Start(){
		//use program defined variables when calling iTween hashtable properties, 
		//keep in mind these are NOT the same names as Unity's defined animation properties:

		iTween.RotateBy(gameObject,iTween.Hash("x",.25,"easeType","easeInOutBack","loopType","pingPong","delay",0.4));
	}
}
