/////////////////////////////////////////////////////////////////////////////////
//  Represents the different available pages.
/////////////////////////////////////////////////////////////////////////////////
public enum eMenuPages
{
	/// <summary>
	/// Members take implicit values counting up from 0 in declaration order, so inserting or
	/// reordering entries renumbers every later page.
	/// </summary>
	MainMenuPage, 
	ModelingPage, 
	PaintingPage, 
	CollectionPage, 
	ShopPage,
	ItemsSelector,
	AboutPage,
	BurnPage,
	SellPage,
	EmailBox,
	PhotoPage,
	ComunitySendPage,
	GalleryControlPage,
	GalleryPhotoFramePage,
	PremimContetPage,
	PortalWelcomePage,
	ShareWelcomePage,
	QuestesPage,
	/// <summary>
	/// C# allows this trailing comma, so a new page can be appended below without editing this
	/// line.
	/// </summary>
	SelectLanguagePage,
}
