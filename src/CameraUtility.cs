/*
 * Sets the camera's aspect ratio and the screen orientation once, in Awake, from one enum value
 * chosen in the inspector. Horizontal modes set landscape-left and vertical modes set portrait;
 * each mode's aspect is width divided by height.
 */
using UnityEngine;
using AlmeVik;
public class CameraUtility : MonoBehaviour
{
    /// <summary>
    /// loi cua ma minh phai bien so do width va height trong unity de xu ly
    /// </summary>
    public enum ScreenMode{
        /// <summary>
        /// Each name gives an orientation and a ratio; 800_480 is a pixel size rather than a
        /// reduced ratio.
        /// </summary>
        HORIZONTAL_16_9,
        VERTICAL_16_9,
        HORIZONTAL_16_10,
        VERTICAL_16_10,
        HORIZONTAL_4_3,
        VERTICAL_4_3,
        HORIZONTAL_800_480,
        VERTICAL_800_480
    }
    public ScreenMode screenMode;//kich thuoc  man hinh
    /// <summary>
    /// Must be assigned, since Awake writes its aspect with no null check.
    /// </summary>
    public Camera camera1;
	// Use this for initialization
	void Awake () {
        switch (screenMode)
        {
            case ScreenMode.HORIZONTAL_16_10:
                {
                    // 16 / 10 = 1.6.
                    camera1.aspect = 1.6f;
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                    break;
                }
            case ScreenMode.VERTICAL_16_10:
                {
                    // 10 / 16 = 0.625.
                    camera1.aspect = 0.625f;
                    Screen.orientation = ScreenOrientation.Portrait;
                    break;
                }
            case ScreenMode.HORIZONTAL_16_9:
                {
                    // The float literal forces float division, giving about 1.778; 16 / 9 in
                    // integers would give 1.
                    camera1.aspect = 16.0f / 9;
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                    break;
                }
            case ScreenMode.VERTICAL_16_9:
                {
                    camera1.aspect = 9.0f/16;
                    Screen.orientation = ScreenOrientation.Portrait;
                    break;
                }
            case ScreenMode.HORIZONTAL_4_3:
                {
                    camera1.aspect = 4.0f / 3;
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                    break;
                }
            case ScreenMode.VERTICAL_4_3:
                {
                    camera1.aspect = 3.0f / 4;
                    Screen.orientation = ScreenOrientation.Portrait;
                    break;
                }
            case ScreenMode.HORIZONTAL_800_480:
                {
                    // 800 / 480 reduces to 5 / 3, about 1.667.
                    camera1.aspect = 5.0f/3;
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                    break;
                }
            case ScreenMode.VERTICAL_800_480:
                {
                    // 480 / 800 = 0.6.
                    camera1.aspect = 3.0f/5;
                    Screen.orientation = ScreenOrientation.Portrait;
                    break;
                }
        }
	}
}
