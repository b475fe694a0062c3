/*
 * Declares listener setup plus ad load, show and test calls taking strings.
 */
namespace SDK.Common{
	internal interface IntertitialAdClient{
		void setAdListener();
		void loadAds(string param);
		void loadAndShowAds(string param);
		void showAds(string param);
		void showTest(string str);
	}
}
