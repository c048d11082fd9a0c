// Stand-in for the Beautify camera image effect (namespace BeautifyEffect): it holds the bloom,
// sharpen, flare, dither and colour settings the game sets. Nothing is rendered, so there is no
// effect material.
using UnityEngine;

namespace BeautifyEffect
{
    public class Beautify : MonoBehaviour
    {
        public BEAUTIFY_QUALITY quality = BEAUTIFY_QUALITY.BestQuality;
        public bool bloom;
        public float bloomIntensity;
        public float bloomThreshold;
        public bool bloomAntiflicker;
        public bool bloomDebug;
        public float daltonize;
        public float sharpen;
        public float sharpenMinDepth;
        public float sharpenMaxDepth;
        public float sharpenDepthThreshold;
        public float sharpenRelaxation;
        public float sharpenClamp;
        public bool anamorphicFlares;
        public float anamorphicFlaresIntensity;
        public float anamorphicFlaresThreshold;
        public float dither;
        public float ditherDepth;
        public float contrast;

        public Material CurrentMaterial() => null;
    }
}
