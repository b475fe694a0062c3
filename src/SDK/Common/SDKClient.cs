namespace SDK.Common {
	/*在各客戶端的Interface，負責溝通Native SDK與SDKMessageListener*/
	/*
	 * Don't delete showTest function. All SDKClient should implement it
	 */
	internal interface SDKClient {
		/// <summary>
		/// Starts the SDK with the given application id.
		/// </summary>
		void startSDK(string app_id);
		void showTest(string str);
	}
}
