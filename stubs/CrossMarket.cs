// Stand-in for the CrossMarket cross-promotion ad plug-in, which is not rebuilt here: it only
// keeps whether its ads are shown.

public static class CrossMarket {

	public static bool show;

	public static void Hide (){
		show = false;
	}
}
