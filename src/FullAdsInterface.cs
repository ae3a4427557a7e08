    /*
     * Callbacks for a full ad being received, failing with an int code, skipped or clicked.
     */
    using UnityEngine;

public interface FullAdsInterface {

    void FullAdsReceived();

    void FullAdsErrorReceived(int Error);

    void FullAdsSkipped();

    void FullAdsClicked();
}
