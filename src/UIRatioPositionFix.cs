/*
 * Scales the object's x position once, by the screen aspect ratio divided by 1.6666666. At
 * 1920x1080 the factor is about 1.0667, turning x = 300 into 320.
 */
using UnityEngine;

public class UIRatioPositionFix : MonoBehaviour {

	private float screenWidth;
	private float screenHeight;
	private float originalRatio = 1.6666666f;

	void Awake()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		float ratio = screenWidth/screenHeight;
		float ratioChangeFactor = ratio/originalRatio;
		transform.position = new Vector3 (transform.position.x*ratioChangeFactor, transform.position.y, transform.position.z);

	}

}
