using UnityEngine;

public class iceWave : MonoBehaviour {
	
	void Start () {
	
	}
	
	public void balikSaPool(){
		
		ObjectPool.instance.PoolObject(gameObject);
		
	}
	

	// Update is called once per frame
	void Update () {
		
	}
}
