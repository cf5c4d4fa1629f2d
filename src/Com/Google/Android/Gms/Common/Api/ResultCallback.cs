/*
 * Callback contract that receives one result, of any type implementing Result, through onResult.
 */
namespace Com.Google.Android.Gms.Common.Api {
	public interface ResultCallback<R> where R : global::Com.Google.Android.Gms.Common.Api.Result {

		void onResult (R result);

	}
}
