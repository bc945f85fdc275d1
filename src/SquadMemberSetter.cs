/*
 * Hands the inspector-set squad array to the captain in Awake, before any Start runs.
 */
using UnityEngine;

public class SquadMemberSetter : MonoBehaviour {

	public CaptainScript captain;
	public FormationFollower[] squadMembers;

	void Awake () 
	{
		captain.squadMembers = squadMembers;
	}
}
