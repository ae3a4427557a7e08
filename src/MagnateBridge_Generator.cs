/*
 * Moves this object, a bridge magnet and six coins along z every frame, based on
 * GestureSwip.MagnateBridgeCounter and the player's z position. Update runs five independent
 * checks in order, so a later match overwrites an earlier one within the same frame. Each layout
 * puts the magnet at a fixed z and this object about 19.27 units before it, with the coins spread
 * around the magnet's z. The coins and magnet move only while GestureSwip.BridgeMagnateCatch is
 * true. The counter is shared static state, and after the fourth layout this class resets it to 0
 * when the catch flag is set.
 */
using UnityEngine;

public class MagnateBridge_Generator : MonoBehaviour
{

    /// <summary>
    /// Only its z position is read, as a distance trigger for the first four layouts.
    /// </summary>
    public GameObject player;

    public GameObject bridgeMagnate;
    /// <summary>
    /// The coins are placed in pairs that share a z: bcoin1 and bcoin4 at the magnet's z, bcoin2
    /// and bcoin6 7 units before it, and bcoin3 and bcoin5 6 units after it.
    /// </summary>
    public GameObject bcoin1, bcoin2, bcoin3, bcoin4, bcoin5, bcoin6;
    
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

        // Each branch is its own if, tested in order, so the last one whose counter or distance
        // holds sets the layout.
        if (GestureSwip.MagnateBridgeCounter == 1 || player.transform.position.z > 370)
        {

            transform.position = new Vector3(-0.8496355f, 2.116766f, 2070.7283f);

            if (GestureSwip.BridgeMagnateCatch)
            {

                bcoin1.transform.position = new Vector3(-6.997253f, 2.116766f, 2090f);
                bcoin2.transform.position = new Vector3(4.016599f, 2.116766f, 2083f);
                bcoin3.transform.position = new Vector3(-5.040609f, 2.116766f, 2096f);
                bcoin4.transform.position = new Vector3(6.564171f, 2.116766f, 2090f);
                bcoin5.transform.position = new Vector3(4.632049f, 2.116766f, 2096f);
                bcoin6.transform.position = new Vector3(-4.505491f, 2.116766f, 2083f);

                bridgeMagnate.transform.position = new Vector3(0.607776f, 1.3116766f, 2090f);
            }

        }

        // Distance thresholds nest, so a player at z 2500 also passes z > 370. The first layout is
        // applied and then replaced here in the same frame.
        if ( GestureSwip.MagnateBridgeCounter == 2 || player.transform.position.z > 2130)
        {
            transform.position = new Vector3(-0.8496355f, 2.116766f, 3583.7283f);

            if (GestureSwip.BridgeMagnateCatch)
            {
                bcoin1.transform.position = new Vector3(-6.997253f, 2.116766f, 3603f);
                bcoin2.transform.position = new Vector3(4.016599f, 2.116766f, 3596f);
                bcoin3.transform.position = new Vector3(-5.040609f, 2.116766f, 3609f);
                bcoin4.transform.position = new Vector3(6.564171f, 2.116766f, 3603f);
                bcoin5.transform.position = new Vector3(4.632049f, 2.116766f, 3609f);
                bcoin6.transform.position = new Vector3(-4.505491f, 2.116766f, 3596f);


                bridgeMagnate.transform.position = new Vector3(0.607776f, 1.3116766f, 3603f);

            }
        }

        // With the counter at 1 and the player at z 4000, the first three checks all pass, and
        // this layout at 4235.7285 is the one left in place.
        if (GestureSwip.MagnateBridgeCounter == 3 || player.transform.position.z > 3700)
        {
            transform.position = new Vector3(-0.8496355f, 2.116766f, 4235.7285f);

            if (GestureSwip.BridgeMagnateCatch)
            {
                bcoin1.transform.position = new Vector3(-6.997253f, 2.116766f, 4255f);
                bcoin2.transform.position = new Vector3(4.016599f, 2.116766f, 4248f);
                bcoin3.transform.position = new Vector3(-5.040609f, 2.116766f, 4261f);
                bcoin4.transform.position = new Vector3(6.564171f, 2.116766f, 4255f);
                bcoin5.transform.position = new Vector3(4.632049f, 2.116766f, 4261f);
                bcoin6.transform.position = new Vector3(-4.505491f, 2.116766f, 4248f);


                bridgeMagnate.transform.position = new Vector3(0.607776f, 1.316766f, 4255f);

            }


        }

        if (GestureSwip.MagnateBridgeCounter == 4 || player.transform.position.z > 5645)
        {
            transform.position = new Vector3(-0.8496355f, 2.116766f, 5545.7285f);

            if (GestureSwip.BridgeMagnateCatch)
            {
                bcoin1.transform.position = new Vector3(-6.997253f, 2.116766f, 5565f);
                bcoin2.transform.position = new Vector3(4.016599f, 2.116766f, 5558f);
                bcoin3.transform.position = new Vector3(-5.040609f, 2.116766f, 5571f);
                bcoin4.transform.position = new Vector3(6.564171f, 2.116766f, 5565f);
                bcoin5.transform.position = new Vector3(4.632049f, 2.116766f, 5571f);
                bcoin6.transform.position = new Vector3(-4.505491f, 2.116766f, 5558f);

                bridgeMagnate.transform.position = new Vector3(0.607776f, 1.3116766f, 5565f);
                // Resetting here makes the counter-0 check below pass in the same frame. With the
                // catch flag set, the objects therefore end at the 350.7283/370 layout rather than
                // staying at 5545.7285/5565.
                GestureSwip.MagnateBridgeCounter = 0;

            }
        }
        // This if runs after the branches above and wins whenever the counter is 0.
        if (GestureSwip.MagnateBridgeCounter == 0)
        {
            // When the counter is 0, this overrides any distance-based layout, so the player's z
            // does not affect the final positions until the counter changes.
            transform.position = new Vector3(-0.8496355f, 2.116766f, 350.7283f);

            if (GestureSwip.BridgeMagnateCatch)
            {
                bcoin1.transform.position = new Vector3(-6.997253f, 2.116766f, 370f);
                bcoin2.transform.position = new Vector3(4.016599f, 2.116766f, 363f);
                bcoin3.transform.position = new Vector3(-5.040609f, 2.116766f, 376f);
                bcoin4.transform.position = new Vector3(6.564171f, 2.116766f, 370f);
                bcoin5.transform.position = new Vector3(4.632049f, 2.116766f, 376f);
                bcoin6.transform.position = new Vector3(-4.505491f, 2.116766f, 363f);

                bridgeMagnate.transform.position = new Vector3(0.607776f, 1.316766f, 370f);


            }
        }
    }
}
