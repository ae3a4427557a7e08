    /*
     * Callbacks an implementer receives when a banner ad arrives or is clicked.
     */
    using UnityEngine;

public interface BannerAdsInterface {

    void BannerAdsReceived();

    void BannerAdsClicked();
}
