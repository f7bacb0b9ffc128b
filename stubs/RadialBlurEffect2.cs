// Stand-in for a camera image effect (a renderer's part): an empty behaviour on the race camera.
using UnityEngine;

public class RadialBlurEffect2 : MonoBehaviour { }
