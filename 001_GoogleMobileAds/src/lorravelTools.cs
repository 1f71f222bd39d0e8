/*
 * Static helpers for common Unity chores: recoloring sprites and UI with channels scaled by
 * 0.0039, shuffling collections in place, random numbers, toggling colliders, iTween-driven
 * scaling, movement, fades and delayed calls, direct position and scale setters, RectTransform
 * layout math and 2D rotation. None of the helpers keep state; each reads and writes only the
 * objects passed in. The setters that build a Vector2 for a position write a zero z, while the
 * scale setters keep the existing z.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class lorravelTools : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public static bool checkInternet(){
		// Any reachability other than NotReachable, meaning carrier data or a local network,
		// counts as connected; the result is also logged.
		if(Application.internetReachability != NetworkReachability.NotReachable){
			
			Debug.Log("Has Internet Connection...");
			return true;
		}else{
			
			Debug.Log("No Internet Connection...");
			return false;
		}
	}



	public static void changeSpriteColor(Color color, GameObject gameObjContainsSpriteRenderer){
		// Each channel is multiplied by 0.0039, so 255 becomes 0.9945 and 1 becomes 0.0039; alpha
		// is always set to 1 and the incoming alpha is ignored.
		Vector4 newColor = new Vector4(color.r, color.g, color.b);
		gameObjContainsSpriteRenderer.GetComponent<SpriteRenderer>().color = new Color(newColor.x * 0.0039f, newColor.y * 0.0039f, newColor.z * 0.0039f, 1);
	}

	public static void changeColorImage(Color color, UnityEngine.UI.Image theImage ){
		// Same 0.0039 scaling as changeSpriteColor, but alpha is scaled too, so an alpha of 255
		// gives about 0.99.
		Vector4 newColor = new Vector4(color.r, color.g,color.b,color.a);
		theImage.color = new Color (newColor.x * 0.0039f, newColor.y * 0.0039f, newColor.z * 0.0039f,newColor.w * 0.0039f);
	
	}

    public static void changeTextColor(Color color, UnityEngine.UI.Text theText){
        Vector4 newColor = new Vector4(color.r, color.g,color.b,color.a);
        // Text counterpart of changeColorImage; all four channels, alpha included, are multiplied
        // by 0.0039.
        theText.color = new Color (newColor.x * 0.0039f, newColor.y * 0.0039f, newColor.z * 0.0039f,newColor.w * 0.0039f);

    }

	public static int getCurrentFrameOfAnimator(Animator animator){
		// Only layer 0 is read and the frame count of 7 is fixed here, so the result runs from 1
		// to 7: a normalizedTime of 2.5 keeps 0.5, times 7 is 3.5, floored to 3, plus 1 gives
		// frame 4.
		AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
		
		// Represents the current state's progress.
		// This is a value from 0 to 1 which represents the percent complete the current one-shot or looping animation has played.
		// This is represented by value between 0 and 1.
		float currentTime = state.normalizedTime % 1; 
		
		// Since this represents the index value, but indexes start at 0, you must add 1 to the calculated value.
		int currentFrame = Mathf.FloorToInt (currentTime * 7) + 1;
		
		return currentFrame; // return the calculated value
	}

	public static void changeGameObjectColor(GameObject gameObj, Color color){
		// Unlike changeSpriteColor, the color is applied exactly as given, with no scaling.
		gameObj.GetComponent<SpriteRenderer> ().color = color;
	}

	public static void RandomizeStringArray(string[] arr){
		// In-place Fisher–Yates shuffle: walking back from the end, each slot swaps with a random
		// index from 0 to i inclusive, because the int overload of Random.Range excludes its max.
		// Arrays of 0 or 1 elements stay unchanged.
		for (int i = arr.Length - 1; i > 0; i--) {
			int r = Random.Range(0, i + 1);
			string tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}

	public static void RandomizeIntArrayList(List<int> arr){
		// Same backward-swap shuffle as RandomizeStringArray, applied in place to a List of ints.
		for (int i = arr.Count - 1; i > 0; i--) {
			int r = Random.Range( 0, i + 1);
			int tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}

	public static void RandomizeStringArrayList(List<string> arr){
		// Same shuffle for a List of strings.
		for (int i = arr.Count - 1; i > 0; i--) {
			int r = Random.Range(0, i + 1);
			string tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}

	public static void RandomizeIntArray(int[] arr){
		// Same shuffle for an int array.
		for (int i = arr.Length - 1; i > 0; i--) {
			int r = Random.Range( 0, i + 1);
			int tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}

	public static void RandomizeAudioClip(AudioClip[] arr){
		// Same shuffle for an array of audio clips.
		for (int i = arr.Length - 1; i > 0; i--) {
			int r =  Random.Range(0, i + 1);
			AudioClip tmp = arr[i];
			arr[i] = arr[r];
			arr[r] = tmp;
		}
	}

	public static void delayCall(float delay, string functionName, GameObject gameObjectContainer){
		// Starts a zero-length iTween scale tween that waits delay seconds and then, through
		// oncomplete, calls the method named functionName on gameObjectContainer; each call
		// schedules its own invocation.
		iTween.ScaleTo(gameObjectContainer, iTween.Hash("time", 0, "delay", delay, "oncomplete", functionName));
	}


	public static void fadeAlpha(GameObject gmObj, float time, float amount, float delay = 0){
		// iTween fades the object's alpha to amount over time seconds, starting after delay; with
		// the default delay of 0 it starts at once.
		iTween.FadeTo(gmObj, iTween.Hash("time", time, "delay", delay, "alpha", amount));
	}

	public static void fadeAlphaImage(GameObject gmObj,float time, float amount){
		// Uses the Image's cross-fade; false for ignoreTimeScale means the fade follows
		// Time.timeScale and stalls while it is 0.
		gmObj.GetComponent<Image>().CrossFadeAlpha(amount,time,false);
	}
	
	public static void setGameObjectParentToDefault(GameObject gm){
		// A null parent moves the object to the scene root.
		gm.transform.parent = null;
	}

	public static float randomDecimal(float min, float max){
		// The float overload of Random.Range can return either bound.
		return Random.Range(min, max);
	}

	public static int randomInt(int min, int max){
		// Adding 1 makes max reachable because the int overload excludes its upper bound:
		// randomInt(1, 6) calls Range(1, 7) and yields 1 to 6.
		return Random.Range(min, max+1);
	}

	public static void disableEnableColliders(bool active, GameObject colliderContainer){
		// Only colliders on this object itself are switched, not those on its children; 2D
		// colliders are not Collider components and need disableEnableColliders2D.
		Collider[] col = (Collider[])colliderContainer.GetComponents (typeof(Collider));
		foreach(Collider a in col) {
			a.enabled = active;
		}
	}

	public static void disableEnableColliders2D(bool active, GameObject colliderContainer){
		// 2D counterpart of disableEnableColliders, covering every Collider2D on the object.
		Collider2D[] col = (Collider2D[])colliderContainer.GetComponents (typeof(Collider2D));
		foreach(Collider2D a in col) {
			a.enabled = active;
		}
	}



	public static void tweenScale(GameObject _gameObject, float time, float scaleX, float scaleY, float delay = 0, string easeType = "none", bool isEaseOut = true){
		iTween.EaseType anType;
		
		// The easeType string picks an iTween curve, with isEaseOut choosing the out or in
		// variant; "none" or any unrecognised string falls back to linear.
		switch (easeType) {
			
		case "elastic":
			if(isEaseOut == true){
				anType = iTween.EaseType.easeOutElastic;
			}else{
				anType = iTween.EaseType.easeInElastic;
			}
			break;
			
		case "bounce":
			if(isEaseOut == true){
				anType = iTween.EaseType.easeOutBounce;
			}else{
				anType = iTween.EaseType.easeInBounce;
			}
			break;
			
		case "circ":
			if(isEaseOut){
				anType = iTween.EaseType.easeOutCirc;
			}else{
				anType = iTween.EaseType.easeInCirc;
			}
			break;
			
		case "expo":
			if(isEaseOut){
				anType = iTween.EaseType.easeOutExpo;
			}else{
				anType = iTween.EaseType.easeInExpo;
			}
			break;
			
		default:
			anType = iTween.EaseType.linear;
			
			break;
		}
		
		// The current z scale is passed back so only x and y change.
		iTween.ScaleTo(_gameObject, iTween.Hash("easetype", anType, "time", time, "delay", delay, "scale", new Vector3(scaleX, scaleY, _gameObject.transform.localScale.z)));
	}

	public static void tweenPosition(GameObject _gameObject, float time, float _x, float _y, float delay = 0, string easeType = "none", bool isEaseOut = true, 
	                                 bool isLocal = false, string tweenName="none"){
		iTween.EaseType anType;
		
		// Same string-to-curve mapping as tweenScale.
		switch (easeType) {
			
		case "elastic":
			if(isEaseOut == true){
				anType = iTween.EaseType.easeOutElastic;
			}else{
				anType = iTween.EaseType.easeInElastic;
			}
			break;
			
		case "bounce":
			if(isEaseOut == true){
				anType = iTween.EaseType.easeOutBounce;
			}else{
				anType = iTween.EaseType.easeInBounce;
			}
			break;
			
		case "circ":
			if(isEaseOut){
				anType = iTween.EaseType.easeOutCirc;
			}else{
				anType = iTween.EaseType.easeInCirc;
			}
			break;
			
		case "expo":
			if(isEaseOut){
				anType = iTween.EaseType.easeOutExpo;
			}else{
				anType = iTween.EaseType.easeInExpo;
			}
			break;
			
		default:
			anType = iTween.EaseType.linear;
			
			break;
		}
		// isLocal decides both how iTween reads the target and which z is kept: local z when true,
		// world z otherwise. A tweenName other than "none" is passed as the tween's name so iTween
		// can address it by that name.
		if(isLocal == true){
			if(tweenName=="none"){
				iTween.MoveTo(_gameObject, iTween.Hash("isLocal",isLocal, "easetype", anType, "time", time, "delay", delay, "position", new Vector3(_x, _y, _gameObject.transform.localPosition.z)));
			}else{
				iTween.MoveTo(_gameObject, iTween.Hash("name",tweenName,"isLocal",isLocal, "easetype", anType, "time", time, "delay", delay, "position", new Vector3(_x, _y, _gameObject.transform.localPosition.z)));
			}}
		else{
			if(tweenName=="none"){
				iTween.MoveTo(_gameObject, iTween.Hash("isLocal",isLocal, "easetype", anType, "time", time, "delay", delay, "position", new Vector3(_x, _y, _gameObject.transform.position.z)));
			}else{
				iTween.MoveTo(_gameObject, iTween.Hash("name",tweenName,"isLocal",isLocal, "easetype", anType, "time", time, "delay", delay, "position", new Vector3(_x, _y, _gameObject.transform.position.z)));
			}}
	}

	public static void followGameObject2d(Transform yourTransform, Transform targetTransform, float speed){
		// Vector2.Lerp covers a fraction speed of the remaining distance per call, clamped to 0–1,
		// and the write sets z to 0; from x 0 toward 10 with speed 0.1 the first call gives 1, the
		// next 1.9.
		yourTransform.position = Vector2.Lerp (yourTransform.position, targetTransform.position, speed);
	}

	public static void addChild(GameObject gamObj, bool hasTheSamePos=true,Vector3 vector3 = default(Vector3)){

		// Clones gamObj at its own position or at vector3, keeping its rotation; the clone gets no
		// parent and no reference to it is returned.
		if (hasTheSamePos) {
						GameObject addChild = Instantiate (gamObj, gamObj.transform.position, gamObj.transform.rotation) as GameObject;	
		} else {
						GameObject addChild = Instantiate (gamObj, vector3, gamObj.transform.rotation) as GameObject;	
				}
	
	}

	public static void addChildToParent(GameObject gamObj, GameObject parent,  bool hasTheSamePos=true,Vector3 vector3 = default(Vector3)){
		
		// Assigning transform.parent after cloning keeps the clone's world position, so it stays
		// where it was spawned but now moves with parent.
		if (hasTheSamePos) {
			GameObject addChild = Instantiate (gamObj, gamObj.transform.position, gamObj.transform.rotation) as GameObject;	
			addChild.transform.parent = parent.transform;
		} else {
			GameObject addChild = Instantiate (gamObj, vector3, gamObj.transform.rotation) as GameObject;	
			addChild.transform.parent = parent.transform;
		}
		
	}

	public static void moveGameObjectY(GameObject _gameObject, float _value){
		// This and the following move and set helpers write a Vector2 into the world position, so
		// z becomes 0.
		_gameObject.transform.position = new Vector2 (_gameObject.transform.position.x, _gameObject.transform.position.y + _value);
	}
	public static void moveGameObjectX(GameObject _gameObject, float _value){
		_gameObject.transform.position = new Vector2 (_gameObject.transform.position.x + _value, _gameObject.transform.position.y);
	}
	
	public static void moveTransformX( Transform myTransform,float _value){		
		// Transform versions of the GameObject move helpers; the offset is added in world space.
		myTransform.position = new Vector2 (myTransform.position.x + _value, myTransform.position.y);
	}
	public static void moveTransformY( Transform myTransform,float _value){
		myTransform.position = new Vector2 (myTransform.position.x , myTransform.position.y+_value);
	}

	public static void setTransformX(Transform myTransform, float _x){
		// Replaces only world x and keeps y; world y is the one replaced in setTransformY.
		myTransform.position = new Vector2 (_x, myTransform.position.y);
	}

	public static void setTransformY(Transform myTransform, float _y){
		myTransform.position = new Vector2 ( myTransform.position.x, _y);
	}

	public static void setTransformXY (Transform myTransform, float _x, float _y) {
		myTransform.position = new Vector2 (_x, _y);
	}

	
	public static void setScaleX(GameObject obj, float scaleX){
		// Scale setters keep the current z scale; blinking hides an object by passing 0, 0 to
		// setScaleXY.
		obj.transform.localScale = new Vector3 (scaleX, obj.transform.localScale.y, obj.transform.localScale.z);
	}

	public static void setScaleY(GameObject obj, float scaleY){
		obj.transform.localScale = new Vector3 (obj.transform.localScale.x, scaleY, obj.transform.localScale.z);
	}

	public static void setScaleXY (GameObject obj, float scaleX,float scaleY) {		
		obj.transform.localScale = new Vector3 (scaleX, scaleY, obj.transform.localScale.z);
	}
	

	public static void setGameObjectX(GameObject _gameObject, float _x, bool isLocal=false){
		// isLocal true writes localPosition, relative to the parent; either branch sets z to 0.
		if (isLocal == true) {
			_gameObject.transform.localPosition = new Vector2 (_x, _gameObject.transform.localPosition.y);		
		} else {
			_gameObject.transform.position = new Vector2 (_x, _gameObject.transform.position.y);
		}

	}
	public static void setGameObjectY(GameObject _gameObject, float _y, bool isLocal=false){
				if (isLocal == true) {
					_gameObject.transform.localPosition = new Vector2 ( _gameObject.transform.localPosition.x, _y);		
				} else {
					_gameObject.transform.position = new Vector2 (_gameObject.transform.position.x, _y);		
			}
	}
	public static void setGameObjectXY (GameObject _gameObject, float _x, float _y, bool isLocal=false) {
				if (isLocal == true) {
						_gameObject.transform.localPosition = new Vector2 (_x, _y);		
				} else {
						_gameObject.transform.position = new Vector2 (_x, _y);		
				}
	}


	#region UI_CANVAS_METHODS


	// Call this to reset the scale to its default
	public static void uiCanvas_SetDefaultScale(RectTransform trans)
	{
		trans.localScale = new Vector3 (1, 1, 1);
	}

	// Call this to set pivot and anchors, retaining Unity UI position and size
	public static void uiCanvas_SetPivotAndAnchors(RectTransform trans, Vector2 aVec)
	{
		// Putting pivot and both anchors on one point collapses the anchors, so afterwards
		// sizeDelta equals the rect size.
		trans.pivot     = aVec;
		trans.anchorMin = aVec;
		trans.anchorMax = aVec;
	}

	// Call this to get the size
	public static Vector2 uiCanvas_GetSize(RectTransform trans)
	{
		// Rect sizes are in the RectTransform's own units, before its localScale is applied.
		return trans.rect.size;
	}

	// Call this to get the width
	public static float uiCanvas_GetWidth(RectTransform trans)
	{
		return trans.rect.width;
	}

	// Call this to get height
	public static float uiCanvas_GetHeight(RectTransform trans)
	{
		return trans.rect.height;
	}

	// Call this to set position of pivot
	public static void uiCanvas_SetPositionOfPivot(RectTransform trans, Vector2 newPos)
	{
		// localPosition is where the pivot sits in the parent, so this places the pivot directly
		// while keeping z.
		trans.localPosition = new Vector3(newPos.x, newPos.y, trans.localPosition.z);
	}

	// Call this to set the left bottom position, retaining size
	public static void uiCanvas_SetLeftBottomPosition(RectTransform trans, Vector2 newPos)
	{
		// Shifts from the corner to the pivot by pivot times size: width 100 with pivot x 0.5 puts
		// the pivot 50 right of newPos.x.
		trans.localPosition = new Vector3(newPos.x + (trans.pivot.x * trans.rect.width), 
		                                  newPos.y + (trans.pivot.y * trans.rect.height), 
		                                  trans.localPosition.z);
	}

	// Call this to set the left top position, retaining size
	public static void uiCanvas_SetLeftTopPosition(RectTransform trans, Vector2 newPos)
	{
		// Top edges subtract (1 - pivot) times height: height 40 with pivot y 0.25 puts the pivot
		// 30 below newPos.y.
		trans.localPosition = new Vector3(newPos.x + (trans.pivot.x * trans.rect.width), 
		                                  newPos.y - ((1f-trans.pivot.y) * trans.rect.height) , 
		                                  trans.localPosition.z);
	}

	// Call this to set the right bottom position, retaining size
	public static void uiCanvas_SetRightBottomPosition(RectTransform trans, Vector2 newPos)
	{
		// Right edges subtract (1 - pivot) times width: width 100 with pivot x 0.2 puts the pivot
		// 80 left of newPos.x.
		trans.localPosition = new Vector3(newPos.x - ((1f-trans.pivot.x) * trans.rect.width), 
		                                  newPos.y + (trans.pivot.y * trans.rect.height), 
		                                  trans.localPosition.z);
	}

	// Call this to set the right top position, retaining size
	public static void uiCanvas_SetRightTopPosition(RectTransform trans, Vector2 newPos)
	{
		// Both axes measure back from the far edges, combining the right and top offsets.
		trans.localPosition = new Vector3(newPos.x - ((1f-trans.pivot.x) * trans.rect.width), 
		                                  newPos.y - ((1f-trans.pivot.y) * trans.rect.height), 
		                                  trans.localPosition.z);
	}

	// Call this to set the set size, without moving the pivot
	public static void uiCanvas_SetSize(RectTransform trans, Vector2 newSize)
	{
		// The size change is split between the two offsets in proportion to the pivot, so the
		// pivot stays put: going from width 100 to 140 with pivot x 0.5 moves offsetMin.x by -20
		// and offsetMax.x by +20.
		Vector2 oldSize = trans.rect.size;
		Vector2 deltaSize = newSize - oldSize;
		trans.offsetMin = trans.offsetMin - new Vector2(deltaSize.x * trans.pivot.x, deltaSize.y * trans.pivot.y);
		trans.offsetMax = trans.offsetMax + new Vector2(deltaSize.x * (1f - trans.pivot.x), deltaSize.y * (1f - trans.pivot.y));
	}

	// Call this to set width, without moving the pivot
	public static void uiCanvas_SetWidth(RectTransform trans, float newSize)
	{
		// Passes the current height so only the width changes.
		uiCanvas_SetSize(trans, new Vector2(newSize, trans.rect.size.y));
	}

	// Call this to set height, without moving the pivot
	public static void uiCanvas_SetHeight(RectTransform trans, float newSize)
	{
		// Passes the current width so only the height changes.
		uiCanvas_SetSize(trans, new Vector2(trans.rect.size.x, newSize));
	}

	#endregion



	public static void rotate2d(float degrease, GameObject gameObj){
				
		// Adds degrease degrees about the z axis to the current rotation, in the object's local
		// space.
		gameObj.transform.Rotate (Vector3.forward * degrease);

	}
	public static void resetRotationToZero(GameObject gameObj){
		// Sets the world rotation to identity, so the object ends unrotated in the scene even
		// under a rotated parent.
		gameObj.transform.rotation = Quaternion.identity;
	}

	// Update is called once per frame
	void Update () {
	}




}
