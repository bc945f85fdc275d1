using UnityEngine;

public class KarakterKameraBul : MonoBehaviour
{

	// Use this for initialization
	void OnEnable()
	{
	}
	// Update is called once per frame
	void Update()
	{

	}
}
