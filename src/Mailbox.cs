using System.Collections.Generic;

[System.Serializable]
public class Mailbox
{
	// The names of the mails, in the order the player gets them.
	public string[] Mails;

	//************************************
	public void InsertAfterCurrentMail(string name)
	{
		if (System.Array.IndexOf(Mails, name) >= 0)
		{
			return;
		}
		List<string> mails = new List<string>(Mails);
		mails.Insert(System.Math.Min(SaveGame.MaxMail + 1, mails.Count), name);
		Mails = mails.ToArray();
	}
}
