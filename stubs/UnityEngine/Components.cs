// Stand-in for the Unity engine's built-in components and assets (GUI textures and texts, audio,
// physics, particles, cameras, lights, gizmos): plain data that the scripts set and read. Nothing is
// simulated or drawn; the host sets what the engine would (wheel rpm and ground contact, particles ending).
namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUISkin : Object { }

	public class AudioClip : Object { }

	public static class GUI
	{
		public static GUISkin skin;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		// The transform's position in viewport units (0 to 1) times the screen size, plus the pixel inset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
	}

	public class Camera : Behaviour { }

	public class Light : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float angularDrag = 0.05f;
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct JointSpring
	{
		public float spring, damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip, asymptoteSlip, asymptoteValue, stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public JointSpring suspensionSpring;
		public float mass = 1f;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		// Set by the host: the wheel's rotation speed and whether it touches the ground.
		public float rpm;
		public bool isGrounded;

		// The contact point lies one radius below the wheel while it touches the ground.
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { point = transform.position - Vector3.up * radius * transform.lossyScale.y };
			return isGrounded;
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying;
		// Set false by the host when the last particle has died.
		public bool alive = true;

		public bool IsAlive(bool withChildren)
		{
			return alive;
		}

		public void Play(bool withChildren)
		{
			isPlaying = alive = true;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public static class Gizmos
	{
		public static Matrix4x4 matrix;
		public static Color color;

		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
