/*
 * A custom AI behaviour whose cycle, frame and end hooks are empty. It only records a suppression
 * transform.
 */
using UnityEngine;


namespace TacticalAI
{
	public class SuppressBehaviour : CustomAIBehaviour
	{
		Transform suppressPos;

		void Awake()
		{
			Initiate();
		}

		public override void Initiate()
		{
			base.Initiate();
		}

		public override void AICycle()
		{
		}

		public override void EachFrame()
		{
		}

		public override void OnEndBehaviour()
		{

		}

		public void SetTransformPos(Transform s)
		{
			suppressPos = s;
			// The position is copied once, so later movement of s does not change targetVector.
			targetVector = suppressPos.position;
		}
	}
}
