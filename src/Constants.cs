/**
 * This class is for project based constants
 * Define all constants that apply to the entire project
 * and not just scripts contained in certain folders in here.
 */

public class Constants{

	public Constants () {}

	/// <summary>
	/// Level count.
	/// </summary>
	public const int LEVEL_AMOUNT = 20;
	public const int AREA_AMOUNT = 1;
	public const int CARS_AVAILABLE_AMOUNT = 0;

	public static readonly int MENU_SCREEN_SCENE_NUMBER = 1;
	public static readonly int LEVEL_SELECTION_SCENE_NUMBER = 2;
	public static readonly int SHOP_SCENE_NUMBER = 3;
	public static readonly int GAME_LEVEL_1_SCENE_NUMBER = 4;
	/// <summary>
	/// -1 is not a valid build index, so these scenes cannot be loaded by number.
	/// </summary>
	public static readonly int GAME_LEVEL_2_SCENE_NUMBER = -1;
	public static readonly int GAME_LEVEL_3_SCENE_NUMBER = -1;
	public static readonly int GAME_LEVEL_4_SCENE_NUMBER = -1;
	public static readonly int CUSTOMIZE_MENU_SCENE_NUMBER = -1;

	public static readonly bool USE_GOOGLE_SERVICES = true;
	public const string APP_NAME = "Build Your City: 3D Simulator";
	public const string APP_VERSION = "1.1";
	
	public const string TRACKING_ID = "UA-00000000-0";
	public const string ADMOB_CODE = "ca-app-pub-0000000000000000/0000000000";
	public const string HOUSE_ADS_CODE = "HOUSE_ADS_CODE_PLACEHOLDER";
	public const string HOUSE_ADS_URL = "http://ads.samplestudio.example/md.request.php?s=HOUSE_ADS_CODE_PLACEHOLDER&o=HOUSE_ADS_OWNER_PLACEHOLDER&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid";
	public const string ASK_FOR_RATINGS_URL = "market://details?id=com.example.buildyourcity3dsimulator";
	public const string MORE_GAME_URL_MAIN = "market://search?q=pub:SampleStudio";
	public const string MORE_GAMES_URL_BACKUP = "https://play.google.com/store/apps/developer?id=SampleStudio";
}
