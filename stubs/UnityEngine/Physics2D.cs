// Stand-in for the Unity engine: the 2D physics types the game scripts name (Collider2D,
// Collision2D). There is no physics; a caller builds a Collision2D to deliver a hit.
namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
	}

	public class Collision2D
	{
		// The other object of the hit (read-only in Unity; set here by whoever delivers it).
		public GameObject gameObject;
	}
}
