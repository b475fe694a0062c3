/*
 * Declares ad callbacks for loaded, error and dismissed, each taking one string.
 */
namespace SDK.Common {
	internal interface IAdListener {
		void onLoaded(string param);
		void onError(string param);
		void onDismissed(string param);
	}
}
