/// <summary>
/// Declares no values, so only a cast from an integer can produce one.
/// </summary>
public enum ShopCategory
{
}
