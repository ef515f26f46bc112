/*
 * Holds the scene's item categories and mailbox, reachable through instance once awake.
 */
using UnityEngine;

public class Inventory : MonoBehaviour
{
	public static Inventory instance;
	public WzorekCategory[] Kategorie;
	public Mailbox mailbox;

	//************************************
	void Awake()
	{
		instance = this;
	}
}
