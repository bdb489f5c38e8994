/*
 * Holds static ad-network IDs, a remote XML data address and outbound store, social and video
 * links for the rest of the program to read; none of these fields is used in this code.
 */
namespace Ads
{
    public class AdsBootstrap
    {
    }
    public class JAllIDS
    {
        /// <summary>
        /// This value matches the file name at the end of urlxml, so change both together.
        /// </summary>
        public static string gamexmlid = "chainedairplanegamesflightsimulatorgames3d";
        /// <summary>
        /// These fields are neither const nor readonly, so any code can reassign them at run time.
        /// </summary>
        public static string bannerId = "YOUR_ADMOB_BANNER_ID";
        public static string intId = "YOUR_ADMOB_INTERSTITIAL_ID";
        public static string rewardId = "YOUR_ADMOB_REWARDED_ID";

		public static string heyId = "YOUR_HEYZAP_PUBLISHER_ID";		
        
        
		public static string unityId = "YOUR_UNITY_ADS_GAME_ID";
		public static string cloudId = "YOUR_CLOUD_PROJECT_ID";

		public static string urlxml = "http://games.example/mobilegames/datagames/chainedairplanegamesflightsimulatorgames3d.xml";

		
		public static string moregameUrl = "https://play.google.com/store/apps/developer?id=Example+Studio";
		public static string facebookPage = "https://www.facebook.com/examplestudio/";		
        public static string picsUrl = "https://sites.google.com/a/studio.example/links/allurl-mg/";

		public static string youtubesubUrl = "https://www.youtube.com/channel/YOUR_CHANNEL_ID";		
		public static string rateUrlIOS = "https://itunes.apple.com/us/app/offroad-jeep-driving-challenge/idYOUR_APP_STORE_ID";
		
    }



}
