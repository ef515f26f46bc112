/*
 * Builds the single game object that the program and the tests run. It holds a save with 6 pot
 * slots and an inventory of 17 categories with 3 items each, whose ids run c * 3 + k. It also
 * holds a mailbox of three mails, the store with ten products, the game service and the touch
 * input. Category 0's first item starts bought.
 */
using UnityEngine;

// The game's scene: one object with the scripts and their inspector values.
public static class Scene
{
	public const int CategoriesNo = 17;
	public const int ItemsPerCategory = 3;

	public static GameObject Load()
	{
		GameObject game = new GameObject("Game");
		game.AddComponent<SaveGame>().MaxDzbaneksNo = 6;

		Inventory inventory = game.AddComponent<Inventory>();
		inventory.Kategorie = new WzorekCategory[CategoriesNo];
		for (int c = 0; c < CategoriesNo; c++)
		{
			inventory.Kategorie[c] = new WzorekCategory();
			inventory.Kategorie[c].NazwaKategori = "Category" + c;
			inventory.Kategorie[c].Lista = new Materialy[ItemsPerCategory];
			for (int k = 0; k < ItemsPerCategory; k++)
			{
				inventory.Kategorie[c].Lista[k] = new Materialy();
				inventory.Kategorie[c].Lista[k].id = c * ItemsPerCategory + k;
			}
		}
		inventory.Kategorie[0].Lista[0].Kupiony = true; // the default item
		inventory.mailbox = new Mailbox();
		inventory.mailbox.Mails = new string[] { "Welcome", "FirstOrder", "Exhibition" };

		game.AddComponent<IAPAndroid>();

		// The products that IAPAndroid.restorePurchases names, each unlocking one category's items and one mail.
		string[] products = { "basic2", "gradient", "hindu", "islamic", "mega1", "modern", "themes", "polish", "colors", "mexican" };
		IAPStore store = game.AddComponent<IAPStore>();
		store.IAPItems = new IAPs[products.Length];
		for (int i = 0; i < products.Length; i++)
		{
			store.IAPItems[i] = new IAPs();
			store.IAPItems[i].ProductID = "pl.lorlarix.pottery." + products[i];
			// Product i takes category i + 2, so the ten products cover categories 2 to 11, and
			// categories 0, 1 and 12 to 16 are sold by none. For "hindu", i = 2 gives category 4
			// and item ids 12, 13 and 14.
			Materialy[] lista = inventory.Kategorie[i + 2].Lista;
			store.IAPItems[i].Items = new GameObject[lista.Length];
			for (int x = 0; x < lista.Length; x++)
			{
				// Each item object is named ItemKupiony plus the item's id, the same form as the
				// saved-settings keys the tests read.
				store.IAPItems[i].Items[x] = new GameObject("ItemKupiony" + lista[x].id);
			}
			store.IAPItems[i].Mails = new GameObject[] { new GameObject("Mail_" + products[i]) };
		}

		game.AddComponent<GameCenterObject>();
		game.AddComponent<Input3>();
		return game;
	}
}
