/*
 * Splash settings that Loadings reads from the LoadAdsApp object: the seconds to count, the second
 * from which an ad may show, and which of its three flows to use.
 */
using UnityEngine;

public class LoadRemotePolicy : MonoBehaviour {
	public int loadTime = 5;
	public int showTime = 2;
	public int caseToUse = 2;
}
