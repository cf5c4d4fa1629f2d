/*
 * Declares the Result contract: every result object exposes its Status through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {

		Status getStatus ();

	}
}
