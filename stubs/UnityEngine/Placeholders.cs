// Stand-in for the game engine: empty shells the engine helper replaces with working classes.
namespace UnityEngine
{
	public class Animation : Behaviour {}
	public class Collider : Component {}
	public class Renderer : Component {}
	public class Rigidbody : Component {}
	public class AudioSource : Behaviour {}
	public class ParticleSystem : Component {}
}
