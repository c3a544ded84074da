/*
 * Holds the string constants used as service identifiers. A request's serviceId and the serviceId
 * read from each native payload are compared against these values, and version is a plain string
 * constant.
 */
namespace ZaldaTra
{
	public class LGService
	{
		public const string version = "0.4.2";
		public const string LGTest = "LGTest";
		/// <summary>
		/// The seven on-prefixed values, onGameStart through onInAppBillingResult, are the ones
		/// reverseCallbackProcessFromCore checks. Any other serviceId arriving there falls through
		/// to reverseCallbackFromCore.
		/// </summary>
		public const string onGameStart = "onGameStart";
		public const string onGamePause = "onGamePause";
		public const string onGameResume = "onGameResume";
		public const string onGameRestart = "onGameRestart";
		public const string onGameExit = "onGameExit";
		public const string onNoticeResult = "onNoticeResult";
		public const string onInAppBillingResult = "onInAppBillingResult";
		public const string init = "init";
		public const string addListener = "addListener";
		public const string login = "login";
		public const string loginWithoutView = "loginWithoutView";
		public const string leadLineLogin = "leadLineLogin";
		public const string deleteAuthInfo = "deleteAuthInfo";
		public const string showNotice = "showNotice";
		public const string getNotice = "getNotice";
		public const string getAggregatedInfo = "getAggregatedInfo";
		public const string setLANLanguageCode="setLANLanguageCode";
		public const string setClientInfoToPush="setClientInfoToPush";
		public const string getProductsInfo="getProductsInfo";
		public const string getBillingReservationHttpReqParams="getBillingReservationHttpReqParams";
		public const string getGameToken="getGameToken";
		public const string getLGCoreInfo="getLGCoreInfo";
	}
}
