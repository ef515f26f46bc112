/// <summary>
/// One item: an id and whether it counts as bought.
/// </summary>
[System.Serializable]
public class Materialy
{
	public int id;
	public bool Kupiony;
}
