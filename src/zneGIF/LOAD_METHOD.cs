using UnityEngine;


namespace zneGIF {
    // Load method.
    public enum LOAD_METHOD
    {
        // Load no frame at first.
        NO_FRAME_AT_FIRST,

        // Load one frame at first.
        ONE_FRAME_AT_FIRST,

        // Load all frame at first.
        ALL_FRAME_AT_FIRST
    }
}
