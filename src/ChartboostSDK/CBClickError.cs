/*
 * Names the reasons a click can fail, as values 0 through 3.
 */
namespace ChartboostSDK {
public enum CBClickError {
	UriInvalid,
	UriUnrecognized,
	AgeGateFailure,
	Internal
}
}
