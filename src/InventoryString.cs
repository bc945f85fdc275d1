using UnityEngine;
using UnityEngine.UI;

public class InventoryString : MonoBehaviour
{
	public string inventoryYazi;
	public Text invstext;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
