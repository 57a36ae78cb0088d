// Visual effect stand-in for the lightning bolt script: it keeps its target and draws nothing.
using UnityEngine;

public class LightningBolt : MonoBehaviour {
    public Transform target;
}
