/*
 * Stand-in for the Unity engine: the built-in components and assets the scripts use (Camera,
 * TextMesh, GUIText, Renderer, Material, ParticleSystem, AudioSource, Animation, AudioClip,
 * Texture2D). Nothing is drawn or heard: sounds and animations played are only counted.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Orthographic, looking along +z; Camera.main is the camera tagged MainCamera.</summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

		float HalfWidth => orthographicSize * Screen.width / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * HalfWidth, c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / HalfWidth + 1f) / 2f * Screen.width, ((w.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, w.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), new Vector3(0f, 0f, 1f));
	}

	public enum TextAlignment { Left, Center, Right }

	public sealed class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
		public TextAlignment alignment;
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Texture : Object { }

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public sealed class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material shared;

		/// <summary>Each renderer has its own material, made on first use.</summary>
		public Material material
		{
			get => shared ??= new Material();
			set => shared = value;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		/// <summary>The clips played so far, in order: what a player would have heard.</summary>
		[System.NonSerialized] public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public sealed class Animation : Behaviour
	{
		/// <summary>The clips played so far, by name.</summary>
		[System.NonSerialized] public readonly List<string> played = new List<string>();

		public bool Play(string clipName)
		{
			played.Add(clipName);
			return true;
		}
	}
}
