/*
 * Holds save counters, some on the component and some static. It counts saved pots by checking the
 * keys Dzbanek0 to Dzbanek(MaxDzbaneksNo - 1) in the saved settings.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour
{
	public static SaveGame instance;
	public bool Demo;
	public int MaxDzbaneksNo;

	public static int TotalDzbaneksNo;
	public static int PublishedDzbaneksNo;
	public static int MaxMail;

	//************************************
	void Awake()
	{
		instance = this;
	}

	//************************************
	// How many of the collection's slots hold a saved pot.
	public int getSavedDzbaneksNo()
	{
		int saved = 0;
		for (int i = 0; i < MaxDzbaneksNo; i++)
		{
			if (PlayerPrefs.HasKey("Dzbanek" + i))
			{
				saved++;
			}
		}
		return saved;
	}
}
