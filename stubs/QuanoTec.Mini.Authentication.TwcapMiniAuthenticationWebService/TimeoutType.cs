// Stand-in for the sign-in service's web reference types (QuanoTec.Mini.Authentication).
namespace QuanoTec.Mini.Authentication.TwcapMiniAuthenticationWebService {
	/// <summary>
	/// How a session times out.
	/// </summary>
	public enum TimeoutType {
		CANCELED
	}
}
