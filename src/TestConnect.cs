/*
 * Marker component on the LoadAdsApp object; RemoteControlPolicy fetches it but uses no member.
 */
using UnityEngine;

public class TestConnect : MonoBehaviour {
}
