/*
 * Holds the game's shared text as static fields that other code reads directly. init picks a
 * language from a stored setting and hands off to one of two language classes, AllTextVn or
 * AllTextEng.
 */
using UnityEngine;


public class AllText {

	/// <summary>
	/// A value of 0 selects AllTextVn in init, and any other value selects AllTextEng.
	/// LoadResources.init also writes this field, using the same rule.
	/// </summary>
	public static int language;
	public static string starPoint;
    public static string[] b0;
    public static string[] b1;
    public static string[] b2;
    public static string[] b3;
    public static string[] b4;
    public static string[] planetLeve;
    public static string[] unlockGunInfo;
    public static string[] planetName;
    public static string[] tut1;
    public static string[] tut3;
    public static string[] tut2;
    public static string[] updateGun;
    public static string[] demo;
    public static string[] decription1, decription2, decription3, decription4, decription5, decription6, decription7, decription8, decription9, decription10, decription11;
    public static string[][] description;
    /// <summary>
    /// Starts as null, unlike the other single strings, which are declared with no initializer.
    /// </summary>
    public static string money = null;
    public static string SONGSOT, TIEUDIET, KHONGSUDUNG, TIMHIEUHANHTINH, KHONGMATMAU, KHONGDICHUYEN, KHONGBOSOTSAO, ANHETSAO, TIEUDIETBOSS, TREN80, DONUSEITEM, DONUSESHIELD, DONUSELUUDA;
    public static string[] itemInfo;
    public static string updateNow, upgradeHp, update, hoanthanh, deunlock, getMore, starPoinUnlock, shopInfo1, shopInfo2, shopInfo3, gift, receive;

	public static string internet, tryagain, ads_complete, x2Money_complete, x2Time_comeplete, auto_complete, bought, restorePurchase, loginGameCenter, loginPlayGame, updateComplete, auto_require;
    public static string serviceAsk, adsAsk;

    public static void init() {
		// Only a stored value of -1 maps to 1, which picks English. Any other stored value, for
		// example 0 or 3, maps to 0, which picks AllTextVn.
		language = Rms.loadRMSInt("language") == -1 ? 1  : 0;
		if(language == 0) {
			AllTextVn.init();
		} else {
			AllTextEng.init();
		}
	}
}
