// Stand-in for the tactical AI kit: the agent's behaviours, gun, health and target pieces the game touches.
using UnityEngine;

namespace TacticalAI
{
	public abstract class CustomAIBehaviour : MonoBehaviour
	{
		public Vector3 targetVector;
		public BaseScript baseScript;

		// Joins the behaviour to its agent, whose BaseScript then drives it.
		public virtual void Initiate() { baseScript = GetComponent<BaseScript>(); }
		public abstract void AICycle();
		public abstract void EachFrame();
		public abstract void OnEndBehaviour();
	}

	public class BaseScript : MonoBehaviour
	{
		public bool isDead;
		float sonraki;

		void Update()
		{
			bool dongu = Time.time >= sonraki;
			if (dongu) sonraki = Time.time + 0.2f;
			foreach (var b in GetComponents<CustomAIBehaviour>())
				if (b.enabled && b.baseScript == this)
				{
					b.EachFrame();
					if (dongu) b.AICycle();
				}
		}

		public void KillAI()
		{
			isDead = true;
			foreach (var b in GetComponents<CustomAIBehaviour>())
			{
				if (b.baseScript == this) b.OnEndBehaviour();
				b.enabled = false;
			}
			foreach (var m in GetComponents<MonoBehaviour>())
				if (m.GetType().Namespace == nameof(TacticalAI)) m.enabled = false;
			var g = GetComponent<GunScript>();
			if (g) g.isFiring = g.isWaiting = false;
		}
	}

	public class GunScript : MonoBehaviour
	{
		public bool isFiring;
		public bool isWaiting;
		public int shotsFired;

		public void FireOneShot() { shotsFired++; }
	}

	public class HealthScript : MonoBehaviour
	{
		public float health = 100;

		public void DeathCheck()
		{
			if (health <= 0) GetComponent<BaseScript>().KillAI();
		}
	}

	public class TargetScript : MonoBehaviour
	{
		public int targetPriority = 1;
	}

	public class RotateToAimGunScript : MonoBehaviour { }
	public class CoverFinderScript : MonoBehaviour { }
	public class AnimationScript : MonoBehaviour { }
	public class NavmeshInterface : MonoBehaviour { }
}

public class CaptainScript : MonoBehaviour
{
	public FormationFollower[] squadMembers;
}

public class FormationFollower : MonoBehaviour { }
