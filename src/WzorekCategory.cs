/*
 * Serializable record grouping a ShopCategory, a flag, an icon, a name and a Materialy array.
 */
using UnityEngine;

[System.Serializable]
public class WzorekCategory
{
	public ShopCategory Kategoria;
	public bool Specjalna;
	public Texture2D Icon;
	public string NazwaKategori;
	public Materialy[] Lista;
}
