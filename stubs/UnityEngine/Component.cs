// Stand-in for the Unity engine's components (Component, Transform, Behaviour, MonoBehaviour, Renderer,
// Material, Collider, Rigidbody, AudioSource, GUIText, Camera) and assets (Texture, AudioClip).
// Parents carry position and scale to their children; rotations are Euler angles kept on the object
// they are set on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public string tag { get { return m_gameObject.tag; } }

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public AudioSource audio { get { return m_gameObject.audio; } }
		public Renderer renderer { get { return m_gameObject.renderer; } }
		public Collider collider { get { return m_gameObject.collider; } }
		public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 m_eulerAngles;
		Transform m_parent;
		internal List<Transform> children = new List<Transform>();

		// Keeps the local position and scale, which the start sets after it.
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (m_parent != null)
					m_parent.children.Remove(this);
				m_parent = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + Vector3.Scale(m_parent.lossyScale, localPosition); }
			set
			{
				if (m_parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 offset = value - m_parent.position;
				Vector3 scale = m_parent.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		public Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}

		// Read back in [0, 360).
		public Vector3 eulerAngles
		{
			get { return m_eulerAngles; }
			set { m_eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Quaternion rotation
		{
			get { Quaternion q = new Quaternion(); q.euler = m_eulerAngles; return q; }
			set { eulerAngles = value.euler; }
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		internal override Component Copy()
		{
			Transform copy = (Transform)base.Copy();
			copy.children = new List<Transform>();
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;

		internal override Component Copy()
		{
			Behaviour copy = (Behaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Calls the named method of this behaviour after `time` seconds, then every `repeatRate`.
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation(this, methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke()
		{
			PlayerLoop.invokes.RemoveAll(i => i.behaviour == this);
		}

		// Runs to the first yield now; each `yield return` waits for the next frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				PlayerLoop.Wait(new PlayerLoop.Routine { behaviour = this, routine = routine });
		}
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	// Each copy gets a material of its own.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material();
			copy.material.color = material.color;
			copy.material.mainTexture = material.mainTexture;
			return copy;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	// Its box is the object's position and lossyScale.
	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	// Keeps what it is told; a clip plays until it is stopped or replaced.
	public class AudioSource : Behaviour
	{
		AudioClip m_clip;
		bool m_playing;
		public bool mute;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;

		public AudioClip clip
		{
			get { return m_clip; }
			set
			{
				if (value != m_clip)
					m_playing = false;
				m_clip = value;
			}
		}

		public bool isPlaying { get { return m_playing; } }

		public void Play()
		{
			m_playing = m_clip != null;
		}

		public void Stop()
		{
			m_playing = false;
		}
	}

	// Drawn text; the screen shows those of active objects.
	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
	}

	// A top-down orthographic camera: it looks down -y from its position, screen right is +x and
	// screen up is +z, and orthographicSize is half the height that it sees.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get
			{
				GameObject[] cameras = GameObject.FindGameObjectsWithTag("MainCamera");
				return cameras.Length == 0 ? null : cameras[0].GetComponent<Camera>();
			}
		}

		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 screenPoint)
		{
			Vector3 world = ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
			return new Ray(world, -Vector3.up);
		}

		// z is the distance below the camera.
		public Vector3 ScreenToWorldPoint(Vector3 screenPoint)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (screenPoint.x - Screen.width / 2f) * UnitsPerPixel, eye.y - screenPoint.z,
				eye.z + (screenPoint.y - Screen.height / 2f) * UnitsPerPixel);
		}

		public Vector3 WorldToScreenPoint(Vector3 worldPoint)
		{
			Vector3 eye = transform.position;
			return new Vector3(Screen.width / 2f + (worldPoint.x - eye.x) / UnitsPerPixel,
				Screen.height / 2f + (worldPoint.z - eye.z) / UnitsPerPixel, eye.y - worldPoint.y);
		}
	}
}
