// Stand-in for the anti-cheat SDK's Unity API (ArmorSdk.Unity.Api.Api), written from its caller in src/
// (ArmorSDKManager.cs). It keeps the phase, listener and user id; it runs no check and reports nothing.
namespace ArmorSdk.Unity.Api
{
	public static class Api
	{
		public enum EAirPhase
		{
			AIR_PHASE_DEVELOP,
			AIR_PHASE_RELEASE
		}

		public enum EAirCallbackType
		{
			AIR_CALLBACK_FAILED_CALLING,
			AIR_CALLBACK_DETECTED_ROOTING,
			AIR_CALLBACK_DETECTED_SUSPICIOUS_TOOL,
			AIR_CALLBACK_REPACKAGED_SUSPICIOUS_APP
		}

		public interface IAirCallbackListener
		{
			void OnCallback(EAirCallbackType type, int id, string info);
		}

		static EAirPhase s_phase;
		static IAirCallbackListener s_listener;
		static string s_userId;

		public static void AirSetPhase(EAirPhase phase)
		{
			s_phase = phase;
		}

		public static void AirInitialize(IAirCallbackListener listener, int option)
		{
			s_listener = listener;
		}

		public static void AirSetUserId(string userId)
		{
			s_userId = userId;
		}

		public static string AirSdkVersion()
		{
			return "stand-in";
		}

		public static void AirCheck(int type, int option)
		{
		}
	}
}
