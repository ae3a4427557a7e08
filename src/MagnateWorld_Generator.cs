/*
 * Every frame, moves this object, a world magnet and six coins to one of five fixed z layouts
 * chosen only by GestureSwip.MagnateWorldCounter. Counters 1 to 4 form an else-if chain, so at
 * most one of them applies, and a separate check for 0 follows. Any other counter value leaves
 * every object where it is. The coins and magnet move only while GestureSwip.MagnateCatch is true.
 * After the fourth layout, the counter is reset to 0 through that shared static state.
 */
using UnityEngine;

public class MagnateWorld_Generator : MonoBehaviour
{

    public GameObject player;

    public GameObject worldMagnate;
    /// <summary>
    /// Coins pair up by z around the magnet: coin1 and coin4 at its z, coin2 and coin6 7 units
    /// before it, and coin3 and coin5 6 units after it, each at its own fixed height.
    /// </summary>
    public GameObject coin1, coin2, coin3, coin4, coin5, coin6;

    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

        if (GestureSwip.MagnateWorldCounter == 1)
        {
            // In every layout this object sits 20 units before the magnet's z, for example 545
            // against 565.
            transform.position = new Vector3(-0.9880489f, -8f, 545f);

            if (GestureSwip.MagnateCatch)
            {

                coin1.transform.position = new Vector3(-6.997253f, -6.081331f, 565f);
                coin2.transform.position = new Vector3(4.016599f, -5.410064f, 558f);
                coin3.transform.position = new Vector3(-5.040609f, -5.410064f, 571f);
                coin4.transform.position = new Vector3(6.564171f, -5.410064f, 565f);
                coin5.transform.position = new Vector3(4.632049f, -5.410064f, 571f);
                coin6.transform.position = new Vector3(-4.505491f, -7.127147f, 558f);
                worldMagnate.transform.position = new Vector3(0.607776f, -9.046787f, 565f);

            }
        }

        else if (GestureSwip.MagnateWorldCounter == 2)
        {

            transform.position = new Vector3(-0.9880489f, -8, 2940f);

            if (GestureSwip.MagnateCatch)
            {

                coin1.transform.position = new Vector3(-6.997253f, -6.081331f, 2960f);
                coin2.transform.position = new Vector3(4.016599f, -5.410064f, 2953f);
                coin3.transform.position = new Vector3(-5.040609f, -5.410064f, 2966f);
                coin4.transform.position = new Vector3(6.564171f, -5.410064f, 2960f);
                coin5.transform.position = new Vector3(4.632049f, -5.410064f, 2966f);
                coin6.transform.position = new Vector3(-4.505491f, -7.127147f, 2953f);
                worldMagnate.transform.position = new Vector3(0.607776f, -9.046787f, 2960f);

            }
        }

        else if (GestureSwip.MagnateWorldCounter == 3)
        {

            transform.position = new Vector3(-0.9880489f, -8f, 4670f);

            if (GestureSwip.MagnateCatch)
            {

                coin1.transform.position = new Vector3(-6.997253f, -6.081331f, 4690f);
                coin2.transform.position = new Vector3(4.016599f, -5.410064f, 4683f);
                coin3.transform.position = new Vector3(-5.040609f, -5.410064f, 4696f);
                coin4.transform.position = new Vector3(6.564171f, -5.410064f, 4690f);
                coin5.transform.position = new Vector3(4.632049f, -5.410064f, 4696f);
                coin6.transform.position = new Vector3(-4.505491f, -7.127147f, 4683f);
                worldMagnate.transform.position = new Vector3(0.607776f, -9.046787f, 4690f);

            }
        }

        else if (GestureSwip.MagnateWorldCounter == 4)
        {

            transform.position = new Vector3(-0.9880489f, -8f, 5180f);


            if (GestureSwip.MagnateCatch)
            {

                coin1.transform.position = new Vector3(-6.997253f, -6.081331f, 5200f);
                coin2.transform.position = new Vector3(4.016599f, -5.410064f, 5193f);
                coin3.transform.position = new Vector3(-5.040609f, -5.410064f, 5206f);
                coin4.transform.position = new Vector3(6.564171f, -5.410064f, 5200f);
                coin5.transform.position = new Vector3(4.632049f, -5.410064f, 5206f);
                coin6.transform.position = new Vector3(-4.505491f, -7.127147f, 5193f);
                worldMagnate.transform.position = new Vector3(0.607776f, -9.046787f, 5200f);
                // Because the counter-0 check below is a separate if, this reset takes effect in
                // the same frame. With the catch flag set, the objects end at z -620 and -600
                // instead of 5180 and 5200.
                GestureSwip.MagnateWorldCounter = 0;

            }
        }

        // Counter 0 places the layout at negative z: -620 for this object and -600 for the magnet
        // and the middle coin pair.
        if (GestureSwip.MagnateWorldCounter == 0)
        {
            transform.position = new Vector3(-0.9880489f, -8f, -620f);


            if (GestureSwip.MagnateCatch)
            {

                coin1.transform.position = new Vector3(-6.997253f, -6.081331f, -600f);
                coin2.transform.position = new Vector3(4.016599f, -5.410064f, -607f);
                coin3.transform.position = new Vector3(-5.040609f, -5.410064f, -594f);
                coin4.transform.position = new Vector3(6.564171f, -5.410064f, -600f);
                coin5.transform.position = new Vector3(4.632049f, -5.410064f, -594f);
                coin6.transform.position = new Vector3(-4.505491f, -7.127147f, -607f);
                worldMagnate.transform.position = new Vector3(0.607776f, -9.046787f, -600f);
                GestureSwip.MagnateWorldCounter = 0;

            }
        }
    }
}
