// Stand-in for Unity's ParticleEmitter: emission settings only; no particles are simulated.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public float minEmission { get; set; }

		public float maxEmission { get; set; }

		// No particles exist here, so there is nothing to clear.
		public void ClearParticles() { }
	}
}
