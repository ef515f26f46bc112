/*
 * Checks touch emulation and the store. The mouse becomes touch zero one frame after it is set. An
 * unpaid purchase fails with a toast. A paid purchase or a restore unlocks items through saved
 * settings and inserts mails, and a second restore adds nothing twice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InputAndStoreTests : SceneTest
{
	[Fact]
	public void PressHoldAndReleaseGiveDownButtonAndUpOnTouchZero()
	{
		// Input reads the mouse only at the next frame, so each SetMouse takes effect after
		// Run(1).
		Input.SetMouse(new Vector3(100, 200, 0), true);
		Run(1);
		Assert.Single(Input3.touches);
		Assert.True(Input3.ButtonDown(0));
		Assert.Equal(200, Input3.touches[0].position.y);
		Run(1);
		Assert.True(Input3.Button(0));
		Assert.False(Input3.ButtonDown(0));
		Input.SetMouse(new Vector3(100, 200, 0), false);
		Run(1);
		Assert.True(Input3.ButtonUp(0));
		Assert.False(Input3.Button(0));
		Run(1);
		Assert.Empty(Input3.touches);
	}

	[Fact]
	public void PurchaseFailuresShowTheirToastUnlessTheUserCancelled()
	{
		IAPStore.singleton.BuyItem(0);
		Run(1);
		Assert.Contains("Toast: Purchase of pl.lorlarix.pottery.basic2 was not paid", console.ToString());
		Assert.False(PlayerPrefs.HasKey("ItemKupiony6"));
		// There are ten products and none is bought, so ten are left.
		Assert.Equal(10, IAPStore.singleton.itemsLeftToBuy());

		// Both answers carry response -1005, as a user cancel does, and the assertion expects the
		// earlier unpaid toast to remain the only one.
		GoogleIABManager.purchaseFailed("User canceled. (response: -1005:User cancelled)", -1005);
		GoogleIABManager.purchaseFailed("Canceled", -1005);
		Run(1);
		Assert.Single(console.ToString().Split('\n'), l => l.StartsWith("Toast"));
	}

	[Fact]
	public void APaidPurchaseUnlocksItsItemsAndPutsItsMailAfterTheCurrentOne()
	{
		string heard = null;
		IAPStore.onPurchaseSuccessful = id => heard = id;
		SaveGame.MaxMail = 1;
		GoogleIAB.paid.Add("pl.lorlarix.pottery.hindu");
		IAPStore.singleton.BuyItem(2);
		Run(1);
		IAPStore.onPurchaseSuccessful = null;

		Assert.Equal("pl.lorlarix.pottery.hindu", heard);
		Assert.All(Inventory.instance.Kategorie[4].Lista, item => Assert.Equal(1, PlayerPrefs.GetInt("ItemKupiony" + item.id, 0)));
		// With MaxMail 1, the mail goes in at Min(1 + 1, 3) = 2, right after FirstOrder.
		Assert.Equal(new[] { "Welcome", "FirstOrder", "Mail_hindu", "Exhibition" }, Inventory.instance.mailbox.Mails);
		Assert.Equal(9, IAPStore.singleton.itemsLeftToBuy());
		IAPStore.singleton.UpdateAllItems();
		Assert.Equal(0, PlayerPrefs.GetInt("AllItems", -1));
	}

	[Fact]
	public void RestoreWithNothingOwnedSaysSo()
	{
		IAPStore.singleton.restoreCompletedTransactions();
		Run(1);
		Assert.Contains("Toast: You do not own any items.", console.ToString());
	}

	[Fact]
	public void RestoreUnlocksAndCountsEachOwnedProductOnce()
	{
		foreach (IAPs product in IAPStore.singleton.IAPItems)
			GoogleIAB.paid.Add(product.ProductID);
		IAPStore.singleton.restoreCompletedTransactions();
		Run(1);
		IAPStore.singleton.restoreCompletedTransactions();
		Run(1);

		Assert.Equal(2, console.ToString().Split('\n').Count(l => l.StartsWith("Toast: Successfully restored 10 transactions.")));
		Assert.Equal(0, IAPStore.singleton.itemsLeftToBuy());
		// The three scene mails plus one per product, ten in all, give 13. The second restore adds
		// none, because InsertAfterCurrentMail skips names already present.
		Assert.Equal(13, Inventory.instance.mailbox.Mails.Length);
		IAPStore.singleton.UpdateAllItems();
		Assert.Equal(1, PlayerPrefs.GetInt("AllItems", 0));
	}
}
