using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Object pool example.
/// </summary>
/// <remarks>
/// This is a basic object pool. It handles creating objects for a project
/// and allows other scripts to fetch already created objects. For example, 
/// a bullet class would request a bullet from the pool instead of instantiating
/// one each time the gun is shot. This can, especially with mobile devices,
/// cut down on the amount of memory the game uses and lead to better performance.
/// The garbage collector will also get called less. 
/// 
/// The buffers for each type must be pre-determined before the game starts account for 
/// the "worst" case. This can easily be extended to dynamically resize the buffers. 
/// It is not recommended that you enlarge the buffers during a game as this could cause 
/// a spike in memory usage and collections.
/// </remarks>
public class ObjectPool : MonoBehaviour {
	
	
	public static	ObjectPool			instance;
	/// <summary>
	/// An array of all the prefabs that will be pooled.
	/// Indexes are matched to the pooledObject and amountToBuffer indexes.
	/// </summary>
	public GameObject[] objectPrefabs;

	/// <summary>
	/// A list of the pools of objects. There will always be the same amount of pools 
	/// as there are object prefabs.
	/// </summary>
	public List<GameObject>[] pooledObjects;
	
	/// <summary>
	/// An array representing the amount of each object type that should be buffered.
	/// Indexes are matched to the objectPrefabs and pooledObjects indexes.
	/// </summary>
	public int[] amountToBuffer;

	/// <summary>
	/// Represents the default amount of objects that should be buffered. This is used if
	/// the amount to buffer array is smaller than the object prefabs array.
	/// </summary>
	public int defaultBufferAmount = 3;

	/// <summary>
	/// The parent object that will contain all the poolable objects
	/// so that the Hierarchy does not get cluttered.
	/// </summary>
	protected GameObject containerObject;
	
	// Use this for initialization
	
	void Awake(){
		// Other scripts may fetch this from their Start. The pools themselves are filled only in
		// this Start, so an earlier request can find them empty.
		instance = this;
	}
	
	void Start () {

		containerObject = new GameObject("ObjectPool");
		// Assigning a tag that is not defined in the tag settings throws.
		containerObject.tag = "ObjectPool";

		// Loop through the object prefabs and make a new list for each one.
		// We do this because the pool devs may want to prepopulate certain pools.
		pooledObjects = new List<GameObject>[objectPrefabs.Length];

		int i = 0;
		foreach (GameObject objectPrefab in objectPrefabs)
		{
			pooledObjects[i] = new List<GameObject>();

			int bufferAmount;

			// Prefabs past the end of amountToBuffer get defaultBufferAmount. With 5 prefabs and 3
			// entries, prefabs 3 and 4 get 3 each.
			if (i < amountToBuffer.Length)
				bufferAmount = amountToBuffer[i];
			else
				bufferAmount = defaultBufferAmount;

			for (int n = 0; n < bufferAmount; n++)
			{
				GameObject newObj = Instantiate(objectPrefab) as GameObject;
				// Instantiate appends "(Clone)". The name is reset because pooling and fetching
				// match objects by prefab name.
				newObj.name = objectPrefab.name;
				
				PoolObject(newObj);
			}

			i++;
		}

		
	}

	/// <summary>
	/// Gets a new object for the name type provided.  If no object type exists or if onlypooled is true and there is
	/// no objects of that type in the pool then null will be returned.
	/// </summary>
	/// <returns>
	/// The object for type.
	/// </returns>
	/// <param name='objectType'>
	/// Object type.
	/// </param>
	/// <param name='onlyPooled'>
	/// If true, it will only return an object if there is one currently pooled.
	/// </param>
	public GameObject GetObjectForType( string objectType,bool onlyPooled = true, Vector2 lorravelVec2 = new Vector2(), int _i = 1, bool hasOwnPosition = false)
	{

		// Matching is by name. With duplicate prefab names, only the first is ever used.
		for (int i = 0; i < objectPrefabs.Length; i++)
		{
			GameObject prefab = objectPrefabs[i];
			if (prefab.name == objectType)
			{	

				if (pooledObjects[i].Count > 0)
				{
					// The front of the list is handed out first.
					GameObject pooledObject = pooledObjects[i][0];
					
					pooledObjects[i].RemoveAt(0);
					// The object is detached from the container before it is activated.
					pooledObject.transform.parent = null;
					pooledObject.SetActiveRecursively(true);
					
					// Unless hasOwnPosition is set, the object is moved to lorravelVec2, which
					// defaults to (0, 0).
					if( !hasOwnPosition ){
						lorravelTools.setGameObjectXY(pooledObject, lorravelVec2.x, lorravelVec2.y, false);
					}

					// An _i of 1 leaves the tag alone. 2 gives "bullet2". A reused object keeps
					// any tag set earlier.
					if(_i != 1){
						pooledObject.tag = "bullet" + _i;
					}
					
					return pooledObject;
				}
				else if (!onlyPooled)
				{
					// This instance keeps the "(Clone)" name and its prefab position, so
					// PoolObject matches no prefab for it.
					return Instantiate(objectPrefabs[i]) as GameObject;
				}

				break;
			}
		}

		// Returns null for an unknown name, or for an empty pool when onlyPooled is true.
		return null;
	}
	
	/// <summary>
	/// Pools the object specified.  Will not be pooled if there is no prefab of that type.
	/// </summary>
	/// <param name='obj'>
	/// Object to be pooled.
	/// </param>
	public void PoolObject(GameObject obj)
	{
		for (int i = 0; i < objectPrefabs.Length; i++)
		{
			// An object whose name matches no prefab stays active and unparented.
			if (objectPrefabs[i].name == obj.name)
			{
				obj.SetActiveRecursively(false);
				obj.transform.parent = this.containerObject.transform;
				
				// Nothing checks for duplicates, so pooling the same object twice lists it twice.
				pooledObjects[i].Add(obj);
				return;
			}
		}
	}
	
	public void PoolAllObject(){
		
		
	}
	
	
}
