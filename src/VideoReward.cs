/*
 * A click posts "ShowRewardedVideo" for whichever listener shows the rewarded ad.
 */
using UnityEngine;

public class VideoReward : MonoBehaviour { 
    void OnMouseDown()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "ShowRewardedVideo");
    }
}
