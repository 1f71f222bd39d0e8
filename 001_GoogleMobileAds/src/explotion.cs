using UnityEngine;

public class explotion : MonoBehaviour {
	
	void OnEnable(){

		
	}
	
	public void balikSaPool(){
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
