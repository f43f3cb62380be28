// Stand-in for the Unity engine's built-in components and assets (Camera, CharacterController, Animator,
// Renderer, Texture, Sprite, UI Text): only what the game's scripts call.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// An orthographic camera of size 5 looking along z: ten world units fill the screen's height.
		static float PixelsPerUnit { get { return Screen.height / 10f; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var d = position - transform.position;
			return new Vector3(d.x * PixelsPerUnit + Screen.width / 2f, d.y * PixelsPerUnit + Screen.height / 2f, d.z);
		}
	}

	// A flat floor at y = 0 is the only collider.
	public class CharacterController : Component
	{
		public void SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime); }

		public void Move(Vector3 motion)
		{
			var position = transform.position + motion;
			position.y = System.Math.Max(position.y, 0);
			transform.position = position;
		}
	}

	public class Animator : Behaviour
	{
		public string state;

		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		// As in the engine, a copy gets a material of its own.
		internal override Component Copy()
		{
			var copy = (Renderer)base.Copy();
			copy.material = new Material { mainTexture = material.mainTexture };
			return copy;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}
}
