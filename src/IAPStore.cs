/*
 * Maps product IDs to item and mail objects and records what each purchase unlocks. BuyItem asks
 * IAPAndroid to buy the product at a given index when billing is supported. IAPAndroid later calls
 * PurchaseSuccessful, which writes a PlayerPrefs key for each item object's name, inserts the
 * product's mails into the mailbox and raises onPurchaseSuccessful. Ownership checks read those
 * item keys back.
 */
using UnityEngine;

[System.Serializable]
public class IAPs
{
	public string ButtonPrefabName;
	public string ProductID;
	public GameObject[] Items;
	public GameObject[] Mails;
}

public class IAPStore : MonoBehaviour 
{
	public static IAPStore singleton;
	public IAPs[] IAPItems;

    /// <summary>
    /// This event is null when nothing is subscribed, which is why PurchaseSuccessful checks it
    /// before raising it.
    /// </summary>
    public static System.Action <string> onPurchaseSuccessful;

	//************************************
	void Awake()
	{
		singleton = this;
	}

	//************************************
	void Start () 
	{
	}

	//************************************
	void Update () 
	{
	
	}

	//************************************
	private bool isShopAvailable()
	{
        return IAPAndroid.instance.isBillingSupported();
	}

	//************************************
	public void UpdateAllItems()
	{
		// AllItems is set to 1 only when no product is left to buy, and to 0 otherwise.
		if (itemsLeftToBuy() == 0)
		{
			PlayerPrefs.SetInt("AllItems",1);
		}
		else
		{
			PlayerPrefs.SetInt("AllItems",0);
		}
	}

    //************************************
    public void BuyItem(int itemID)
    {
        // itemID indexes IAPItems directly. The index is read before the availability check, so an
        // out-of-range index throws even when the shop is unavailable.
        string ID = IAPItems[itemID].ProductID;
        if (isShopAvailable())
        {
            IAPAndroid.instance.purchase(ID);
        }
    }

    //************************************
    public void PurchaseSuccessful(string productIdentifier)
    {
        print("PurchaseSuccessful " + productIdentifier);
        saveProvidedContent(productIdentifier);
        if (onPurchaseSuccessful!=null)
        {
            onPurchaseSuccessful(productIdentifier);
        }
    }

    //************************************
    private void saveProvidedContent(string productIdentifier)
	{
		// Every entry whose ProductID matches is applied, not only the first.
		for (int i=0; i!=IAPItems.Length; i++)
		{
			if (IAPItems[i].ProductID == productIdentifier) 
			{
				for (int x=0;x<IAPItems[i].Items.Length;x++)
				{
					PlayerPrefs.SetInt(IAPItems[i].Items[x].transform.name,1);
				}

				// Mails are inserted in reverse because each one goes right after the current
				// mail. For mails A, B and C, inserting C, then B, then A leaves them in the order
				// A, B, C.
				for (int m=IAPItems[i].Mails.Length-1;m>=0;m--)
				{
                    Inventory.instance.mailbox.InsertAfterCurrentMail(IAPItems[i].Mails[m].transform.name);
				}
			}
		}
	}

	//************************************
	public bool isProductBought(string productIdentifier)
	{
		// A product counts as bought when every item name exists as a PlayerPrefs key, whatever
		// its value. An ID that matches no entry, or an entry with no items, returns true.
		for (int i=0; i!=IAPItems.Length; i++)
		{
			int done=0;
			if (IAPItems[i].ProductID == productIdentifier) 
			{
				for (int x=0;x!=singleton.IAPItems[i].Items.Length;x++)
				{
					if (PlayerPrefs.HasKey(singleton.IAPItems[i].Items[x].transform.name))
					{
						done++;
					}
				}
				
				if (done<singleton.IAPItems[i].Items.Length){
					return false;
				}
			}
		}

		return true;
	}

	//************************************
	public int itemsLeftToBuy()
	{
		int left=0;
		for (int i=0; i!=IAPItems.Length; i++)
		{
			if (isProductBought(IAPItems[i].ProductID)==false)
			{
				left++;
			}
		}

		return left;
	}

	//************************************
	public void restoreCompletedTransactions()
	{
        IAPAndroid.instance.restorePurchases();
	}
}
