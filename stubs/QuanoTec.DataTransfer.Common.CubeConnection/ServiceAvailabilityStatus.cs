// Stand-in for the maker's server connection library (QuanoTec.DataTransfer.Common.CubeConnection).
namespace QuanoTec.DataTransfer.Common.CubeConnection {
	/// <summary>
	/// Whether a service can be used.
	/// </summary>
	public enum ServiceAvailabilityStatus {
		AuthorityNotGranted,
		ServiceStopped,
		TrialValidTermTimeout
	}
}
