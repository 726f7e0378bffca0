/*
 * Stretches this object's sprite to fill the orthographic camera view exactly, scaling width and
 * height separately, so the image can be distorted.
 */
using UnityEngine;
 
public class Resize : MonoBehaviour 
{
	void Start()
	{
		SpriteRenderer sR = GetComponent<SpriteRenderer>();
		if(sR == null)
			return;
		transform.localScale = new Vector3(1,1,1);
		float width = sR.sprite.bounds.size.x;
		float height = sR.sprite.bounds.size.y;
		
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		// For example, orthographicSize 5 on a 1080x1920 screen gives a view 10 units high and
		// 5.625 units wide.
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
		Vector3 xWidth = transform.localScale;
		xWidth.x = worldScreenWidth / width;
		transform.localScale = xWidth;
		Vector3 xHeight = transform.localScale;
		xHeight.y = worldScreenHeight / height;
		transform.localScale = xHeight;
	}
}
