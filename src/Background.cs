using UnityEngine;

public class Background : MonoBehaviour
{
	[SerializeField]
	Texture2D background = null;
	
	
	void OnGUI()
	{
		// A higher depth is drawn behind GUI with lower depth.
		GUI.depth = 2;
		DrawBackground(background);
	}
	
	static void DrawBackground(Texture2D image)
	{
		// Keep the proportions so don't stretch image
		float widthScale = (float)Screen.width / (float)image.width;
		float heightScale = (float)Screen.height / (float)image.height;
		// The larger scale covers the whole screen and crops the other axis. For example, with a
		// 1920x1080 screen and a 1024x1024 image: 1.875 vs 1.055, so the image is drawn 1920x1920
		// at y -420.
		float largestScale = Mathf.Max(widthScale, heightScale);

		// Set up the width and height
		float imageWidth = image.width * largestScale;
		float imageHeight = image.height * largestScale;

		// Set up the center of image on screen for all resolutions
		float xCenter = Screen.width / 2 - imageWidth / 2;
		float yCenter = Screen.height / 2 - imageHeight / 2;

		GUI.DrawTexture(new Rect(xCenter, yCenter, imageWidth, imageHeight), image);
	}
}
